/*
 * Downloads text or binary content from URLs and can write it to a directory, either as Unity
 * coroutines that yield while a UnityWebRequest runs or as methods that block the caller by
 * spinning on isDone. Text results are written through WriteText or WriteBytes, which create the
 * directory when missing and write to directory + name + ".txt", so the directory string must end
 * with a path separator. When no directory is given, AssetPreloader.GetFilePath() supplies it.
 * Failure reaches the caller as a null callback argument, false, or an empty string, depending on
 * the method.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine.Events;

public class WebResourceDownloader
{
    /// <summary>
    /// The path is plain concatenation with no separator added: b "Data/" and c "cfg" give
    /// "Data/cfg.txt", but b "Data" gives "Datacfg.txt" beside the folder it just created. An
    /// existing file of that name is overwritten.
    /// </summary>
    private static void WriteText(string a, string b, string c)
    {
        if (!Directory.Exists(b))
        {
            Directory.CreateDirectory(b);
        }
        File.WriteAllText(b + c + ".txt", a);
    }

    /// <summary>
    /// Runs only when started as a coroutine. Only ProtocolError and ConnectionError count as
    /// failure and send null to the callback; any other result is read as text and saved.
    /// </summary>
    public static IEnumerator GetTextFromUrl(string url, string fileName,UnityAction<string> action=null,string savePath=null,bool isSave=true)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.SendWebRequest();
            if (www.result == UnityWebRequest.Result.ProtocolError || www.result == UnityWebRequest.Result.ConnectionError)
            {
                // Waits one more frame so the callback fires on the frame after the request ends,
                // matching the success path below.
                yield return null;
                action?.Invoke(null);
                yield break;
            }
            string jsonText = www.downloadHandler.text;
            if (isSave)
            {
                if (savePath == null)
                {
                    // The fallback directory is assigned to the local parameter only; the caller's
                    // value is unchanged.
                    savePath = AssetPreloader.GetFilePath();
                }
                WriteText(jsonText, savePath, fileName);
            }
            yield return null;
            action?.Invoke(jsonText);
        }
    }


    
    /// <summary>
    /// Unlike the text methods, the bytes go to GetFilePath() + fileName with no ".txt" added, and
    /// the directory cannot be chosen by the caller.
    /// </summary>
    public static IEnumerator GetFileFromUrl(string url, string fileName,UnityAction<bool> action)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.SendWebRequest();
            if (www.result == UnityWebRequest.Result.ProtocolError || www.result == UnityWebRequest.Result.ConnectionError)
            {
               action?.Invoke(false);
                yield break;
            }
            byte[] data = www.downloadHandler.data;
            string aa = AssetPreloader.GetFilePath();
            if (!Directory.Exists(aa))
            {
                Directory.CreateDirectory(aa);
            }
            // FileInfo.Create truncates an existing file, so a repeated download replaces the
            // earlier content.
            FileStream fs = new FileInfo(aa+fileName).Create();
            fs.Write(data, 0, data.Length);
            fs.Flush();
            fs.Close();
            fs.Dispose();
            // Success is reported only after the end of the current frame, once the file has been
            // closed.
            yield return new WaitForEndOfFrame();
            action?.Invoke(true);
        }
    }

    /// <summary>
    /// Writes content through WriteText, so the same separator and ".txt" rules apply.
    /// </summary>
    public static void SaveFile(string content, string filePath,string fileName)
    {
        WriteText(content, filePath, fileName);
    }

    /// <summary>
    /// 从网络链接获取文件保存
    /// </summary>
    /// <param name="url">文件链接</param>
    /// <param name="savePath">保存路径</param>
    /// <param name="fileName">文件名称</param>
    /// <param name="isSave">是否保存</param>
    public static void GetTextFromUrl2(string url, string fileName,UnityAction<string> action=null,string savePath=null,bool isSave=true)
    {
        // Takes fileName before savePath, the same order as the coroutine versions; the sync
        // UnityWebRequest methods below take savePath first.
        var www=new WWW(url);
        // Busy-waits on the calling thread until the download ends; the frame stalls meanwhile,
        // and a failed request passes null to the callback without writing to disk.
        while(!www.isDone){}
        if(!string.IsNullOrEmpty(www.error))
        {
            action?.Invoke(null);
            return;
        }
        if(isSave)
        {
            if(savePath==null)
            {
                savePath=AssetPreloader.GetFilePath();
            }
            // The raw bytes are saved unchanged, while the callback receives their UTF-8 decoding.
            WriteBytes(www.bytes,savePath,fileName);
        }
        action?.Invoke(Encoding.UTF8.GetString(www.bytes));
    }
    /// <summary>
    /// Uses the same path rule as WriteText, b + c + ".txt", but writes bytes as received instead
    /// of a string.
    /// </summary>
    private static void WriteBytes(byte[] a, string b, string c)
    {
        if (!Directory.Exists(b))
        {
            Directory.CreateDirectory(b);
        }
        File.WriteAllBytes(b + c + ".txt", a);
    }
    /// <summary>
    /// Although it is a coroutine, the download finishes inside the busy-wait before the first
    /// yield; the yields only delay the callback by a frame.
    /// </summary>
    public static IEnumerator GetTextFromUrl1(string url, string fileName, UnityAction<string> action=null, string savePath = null, bool isSave = true)
    {
        var www=new WWW(url);
        while(!www.isDone){}
        if (!string.IsNullOrEmpty(www.error))
        {
            yield return null;
            action?.Invoke(null);
            yield break;
        }
        if (isSave)
        {
            if (savePath == null)
            {
                savePath = AssetPreloader.GetFilePath();
            }
            WriteBytes(www.bytes, savePath, fileName);
        }
        yield return null;
        action?.Invoke(Encoding.UTF8.GetString(www.bytes));
    }
    
    /// <summary>
    /// Same behaviour as SaveFile: content goes through WriteText.
    /// </summary>
    public static void SaveText(string content, string filePath, string fileName)
    {
        WriteText(content, filePath, fileName);
    }
    /// <summary>
    /// Behaves the same as GetTextFromUrl2: it blocks until done, returns null through the callback
    /// on any WWW error, and otherwise saves raw bytes and passes UTF-8 text.
    /// </summary>
    public static void DownloadTextViaWwwSync(string url, string fileName,UnityAction<string> action=null,string savePath=null,bool isSave=true)
    {
        var www=new WWW(url);
        while(!www.isDone){}
        if(!string.IsNullOrEmpty(www.error))
        {
            action?.Invoke(null);
            return;
        }
        if(isSave)
        {
            if(savePath==null)
            {
                savePath=AssetPreloader.GetFilePath();
            }
            WriteBytes(www.bytes,savePath,fileName);
        }
        action?.Invoke(Encoding.UTF8.GetString(www.bytes));
    }
    /// <summary>
    /// Same behaviour as SaveFile and SaveText.
    /// </summary>
    public static void SaveTextContent(string content, string filePath,string fileName)
    {
        WriteText(content, filePath, fileName);
    }
    /// <summary>
    /// Same blocking WWW download, error handling and saving as GetTextFromUrl2.
    /// </summary>
    public static void DownloadTextWithCallback(string url, string fileName,UnityAction<string> action=null,string savePath=null,bool isSave=true)
    {
        var www=new WWW(url);
        while(!www.isDone){}
        if(!string.IsNullOrEmpty(www.error))
        {
            action?.Invoke(null);
            return;
        }
        if(isSave)
        {
            if(savePath==null)
            {
                savePath=AssetPreloader.GetFilePath();
            }
            WriteBytes(www.bytes,savePath,fileName);
        }
        action?.Invoke(Encoding.UTF8.GetString(www.bytes));
    }
    /// <summary>
    /// Blocks the calling thread until the request completes. On a protocol or connection error it
    /// logs and returns "", the same value an empty response body would give, and nothing is
    /// written.
    /// </summary>
    public static string DownloadTextSyncWithLog(string url, string savePath, string fileName, bool isSave = true)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // 发送请求并等待响应
            www.SendWebRequest();
            while (!www.isDone) { }
            // 检查请求是否成功
            if (www.result == UnityWebRequest.Result.ProtocolError || www.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.LogError("Error downloading resource: " + www.error);
                return "";
            }
            string jsonText = www.downloadHandler.text;
            if (isSave)
            {
                if (savePath == null)
                {
                    savePath = AssetPreloader.GetFilePath();
                }
                // Only a successful response is saved, as text under savePath + fileName + ".txt".
                WriteText(jsonText, savePath, fileName);
            }
            return jsonText;
        }
    }
    /// <summary>
    /// Same steps and results as DownloadTextSyncWithLog, including the "" on failure.
    /// </summary>
    public static string DownloadTextSyncWithError(string url, string savePath, string fileName, bool isSave = true)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // 发送请求并等待响应
            www.SendWebRequest();
            while (!www.isDone) { }
            // 检查请求是否成功
            if (www.result == UnityWebRequest.Result.ProtocolError || www.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.LogError("Error downloading resource: " + www.error);
                return "";
            }
            string jsonText = www.downloadHandler.text;
            if (isSave)
            {
                if (savePath == null)
                {
                    savePath = AssetPreloader.GetFilePath();
                }
                WriteText(jsonText, savePath, fileName);
            }
            return jsonText;
        }
    }
    /// <summary>
    /// 从网络链接获取文件保存
    /// </summary>
    /// <param name="url">文件链接</param>
    /// <param name="savePath">保存路径</param>
    /// <param name="fileName">文件名称</param>
    /// <param name="isSave">是否保存</param>
    public static string DownloadResourceSync(string url, string savePath, string fileName, bool isSave = true)
    {
        // Same blocking request, logging, "" on failure and optional save as
        // DownloadTextSyncWithLog; savePath comes before fileName here.
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // 发送请求并等待响应
            www.SendWebRequest();
            while (!www.isDone) { }
            // 检查请求是否成功
            if (www.result == UnityWebRequest.Result.ProtocolError || www.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.LogError("Error downloading resource: " + www.error);
                return "";
            }
            string jsonText = www.downloadHandler.text;
            if (isSave)
            {
                if (savePath == null)
                {
                    savePath = AssetPreloader.GetFilePath();
                }
                // When savePath was null, GetFilePath() supplies the directory, and it must end
                // with a separator for the file to land inside it.
                WriteText(jsonText, savePath, fileName);
            }
            return jsonText;
        }
    }
}
