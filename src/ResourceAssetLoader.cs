/*
 * Loads Unity assets from Resources under the GartaZaAssets folder. The dotted asset path is
 * turned into folders, and unless the name ends in "!a.png", everything from the first dot of the
 * name onward is dropped. The callback overload loads synchronously and passes the result,
 * possibly null, to the callback. RecycleAsset releases nothing and only calls its callback.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.Events;
using System.Text;


public class ResourceAssetLoader: SingletonBase<ResourceAssetLoader>,IAssetLoader
{	
        public void GetAsset<T>(string assetPath,string assetName, UnityAction<T> onCompleted) where T : Object
    {
        T asse=GetAsset<T>(assetPath,assetName);
    onCompleted?.Invoke(asse);
    }
    
    private string assetRoot = "GartaZaAssets/";
    /// <summary>
		///<para>资源模块入口/获取资源</para>
		/// </summary>
		public T GetAsset<T>(string assetPath,string assetName) where T : Object
    {
        var fa=new StringBuilder(DealWithDotPath(assetPath));
        // Example: "icon.png" becomes "icon" and "a.b.png" becomes "a", while names ending
        // "!a.png" keep their full text, extension included.
        if(!assetName.EndsWith("!a.png"))//是UI
        {
            assetName=assetName.Split(".")[0];
        }
        T asset = Resources.Load<T>($"{fa}/{assetName}");

        // A failed load is logged and returns null instead of throwing.
        if (asset == null){
            Debug.LogError($"[Torrador] [AssetDataBaseKit] 未能加载资源: {fa}/{assetName}");
             return null;
        }
        return asset;
    }
     private string DealWithDotPath(string a)
    {
       // Dots in the path become folders, e.g. "ui.main" gives "GartaZaAssets/ui/main".
       var cb=assetRoot+a.Replace(".","/");
       return cb;
    }
        /// <summary>
		///<para>资源模块入口/释放资源</para>
		/// </summary>
		public void RecycleAsset(string assetUrl, UnityAction onCompleted)
    {
        onCompleted?.Invoke();
    }
        /// <summary>
		///<para>工具部分/获取AB包内嵌的资源</para>
		/// </summary>
		public static T GetAssetstatic<T>(string assetUrl, string assetName) where T : Object
    {
        //把后缀名去掉
        string a="GartaZaAssets/"+assetUrl.Replace(".","/");
        // Unlike GetAsset, this always cuts the name at the first dot and logs nothing when the
        // load misses.
        assetName=assetName.Split(".")[0];
        return Resources.Load<T>($"{a}/{assetName}");
    }
}
