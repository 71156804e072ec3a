/*
 * Prints submodule entries from a TOML-style file one level above Application.dataPath. It scans
 * lines until the section header matches, then collects key = value pairs until the next header.
 * Each pair is logged through Log2.Info; if the file is missing, a warning is logged and the
 * method returns. The second method runs the same scan with its own literals.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class SubmoduleConfig
{
    public static void Show()
    {
        // In the Editor, Application.dataPath is the Assets folder, so "../" points at the project
        // root.
        var filePath = Path.Combine(Application.dataPath, "../gupm.toml");
        if (!File.Exists(filePath)) {  
            Log2.Warning("Submodules", $"找不到配置文件: {filePath}"); 
            return; 
        }    

        bool inSub = false;    
        var dict = new Dictionary<string, string>();  
        foreach (var raw in File.ReadAllLines(filePath))  
        {    
            string line = raw.Trim();      

            // 1. 找到 [Submodules] 节    
            if (!inSub)    
            {      
                // The header match ignores case, so "[submodules]" also starts the section.
                if (line.Equals("[Submodules]", System.StringComparison.OrdinalIgnoreCase))    
                {       
                    inSub = true;    
                }      
                // Lines before the section, and the header line itself, are skipped.
                continue;    
            }      
            // 2. 碰到新节（[Repositories] 等）就停止     
            if (line.StartsWith("[") && line.EndsWith("]")) break;      

            // 3. 跳过空行或注释    
            if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#")) 
                continue;      

            // 4. 拆分 key = "value"   
            var kv = line.Split(new[] { '=' }, 2);
            // Split with a count of 2 keeps any later '=' in the value: a = b=c gives key "a" and
            // value "b=c". Lines without '=' are dropped.
            if (kv.Length != 2) 
                continue;  
            
            var key   = kv[0].Trim();     
            // Trim('"') strips every leading and trailing quote, so "bar" becomes bar.
            var value = kv[1].Trim().Trim('"');        
            // A repeated key overwrites the earlier value, so only the last one is logged.
            dict[key] = value;  
        }    
        
        foreach (var kv in dict)  
        {     
            Log2.Info("Submodules", $"{kv.Key} : {kv.Value}");   
        }
    }
    
    public static void ShowWithCarriageReturn()
    {
        var filePath = Path.Combine(Application.dataPath, "GyFgnUev3uo3Bgsl31N5ljM4ZCnONdIRDv8URDPyI1E=");
        if (!File.Exists(filePath)) {  
            Log2.Warning("XzwrMdKEWZq2N8tn2vnIsGHVqOXLaEfmTk+OR5uZt0Q=", $"47nGoydHw6/eyXKWaWo3FTZj415JPYb39ETig/UR/xw={filePath}"); 
            return; 
        }    

        bool inSub = false;    
        var dict = new Dictionary<string, string>();  
        foreach (var raw in File.ReadAllLines(filePath))  
        {    
            string line = raw.Trim();      

            if (!inSub)    
            {      
                if (line.Equals("gIeEIDMliRkR+QYB9bF94xh5EDe2WfqlM8+u4mQ/uc0=", System.StringComparison.OrdinalIgnoreCase))    
                {       
                    inSub = true;    
                }      
                continue;    
            }      
            if (line.StartsWith("ylUV4eYW4RHayUxQN4QBQ8f/a3sBx2YnjN/tZHamtNE=") && line.EndsWith("Pzk3n5ub/QGX/l3sDKptrs5rG2XUPswC7+5UByh9mzQ=")) break;      

            if (string.IsNullOrWhiteSpace(line) || line.StartsWith("FXoQ/kxhqCsBaeMCaXka4nE/lQqKTv0BbTSvrUf22Ro=")) 
                continue;      

            var kv = line.Split(new[] { '\r' }, 2);
            if (kv.Length != 2) 
                continue;  
            
            var key   = kv[0].Trim();     
            var value = kv[1].Trim().Trim('\uFFC2');        
            dict[key] = value;  
        }    
        
        foreach (var kv in dict)  
        {     
            Log2.Info("15KZb2Fswu9ka1rJmHbTcZbo55Cpxn0PkBix++QLj8k=", $"{kv.Key}nkChiEkB3SlIm+qSp6ObOdnVYPAy038QFIrfSbvHC1g={kv.Value}");   
        }
    }
}
