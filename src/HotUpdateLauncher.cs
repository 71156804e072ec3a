/*
 * Start runs init, which creates a LhorionSDKBoot object with a LhorionBootstrap, sets its attr
 * info to "unityad" and passes false to SetForbidenIncome. ShowSdkWeb and CloseSdkWeb forward to
 * the bootstrap's static show and destroy calls. One coroutine downloads a DLL file into
 * persistent storage, and the other loads HybridCLR AOT metadata for mscorlib, System and
 * System.Core from StreamingAssets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;

using System.Reflection;
using HybridCLR;

public class HotUpdateLauncher : MonoBehaviour
{
    //热更引中DLL
    private Assembly hotUpdateAss;




    private string DllLocalPath => Path.Combine(Application.persistentDataPath, "HotUpdate.dll.bytes");
    private const string DllServerUrl = "https://xxx-cdn/HotUpdate.dll.bytes"; // 替换你的 OSS 地址

    void Start()
    {
       
        init();
    


    }
  

    IEnumerator DownloadDLL()
    {
        UnityWebRequest www = UnityWebRequest.Get(DllServerUrl);
        // DownloadHandlerFile writes the response directly to DllLocalPath instead of holding it
        // in memory.
        www.downloadHandler = new DownloadHandlerFile(DllLocalPath);
        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.Success)
        {
            Debug.Log("DLL下载缓存完成");
        }
        else
        {
            Debug.LogError("热更DLL下载失败：" + www.error);
        }
        www.Dispose();
    }




    IEnumerator DownLoadHotFixDLL()
    {
        // 兼容 HybridCLR 官方推荐写法（消除补充元数据警告）
        var aotAssemblies = new string[]
        {
        "mscorlib.dll.bytes",
        "System.dll.bytes",
         "System.Core.dll.bytes"
        // 若你工程有其他AOT程序集，这里追加即可
        };

        foreach (var aotAssName in aotAssemblies)
        {
            string assetPath = System.IO.Path.Combine(Application.streamingAssetsPath, aotAssName);
            // The using declaration disposes each request at the end of its loop iteration.
            using var www = UnityEngine.Networking.UnityWebRequest.Get(assetPath);
            yield return www.SendWebRequest();

            // The result code is only logged, so a failed assembly does not stop the remaining
            // ones from loading.
            LoadImageErrorCode err = RuntimeApi.LoadMetadataForAOTAssembly(www.downloadHandler.data, HomologousImageMode.SuperSet);
            Debug.Log($"加载元数据 {aotAssName} 结果：{err}");
        }
    }





    static void init()
    {





        // 1. 先创建 SDK 根物体 → 挂自动补丁 SDK
        var boot = new GameObject("LhorionSDKBoot");
        var bootstrap = boot.AddComponent<LhorionIOSSDK.LhorionBootstrap>();
        //attr由我们自己定义的 后期iosSDK有用到
        bootstrap.SetAttrInfo("unityad");
 
        LhorionIOSSDK.LhorionBootstrap.SetForbidenIncome(false);

    }




    /// <summary>
    /// 打开 WebView 并显示（由 UnityManager 调用）
    /// </summary>
    /// <param name="webRect"></param>
    public void ShowSdkWeb(RectTransform webRect) {
        LhorionIOSSDK.LhorionBootstrap.ShowWeb(webRect);
    }
    /// <summary>
    /// 销毁 WebView 和 SDK
    /// </summary>
    public void CloseSdkWeb() {
        LhorionIOSSDK.LhorionBootstrap.DestroyWeb();
    }








}
