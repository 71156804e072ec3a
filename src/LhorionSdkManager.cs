/*
 * A lazily created singleton, not a MonoBehaviour, around LhorionBootstrap's static web calls. Its
 * constructor creates a LhorionSdkRoot object that survives scene loads. GetSdkInstance,
 * AcquireSdkInstance, GetInstance, ObtainSdkInstance and FetchSdkInstance all return or create the
 * same SharedInstance. ReleaseSdk and DestroySdk both destroy the root and clear SharedInstance,
 * so the next getter builds a new one. The four show methods all call ShowWeb, and the three close
 * methods all call DestroyWeb.
 */
using UnityEngine;

public class LhorionSdkManager {

    // 唯一 UI 挂载点
    private GameObject sdkUiRoot;

    /// <summary>
    /// Passed to SetForbidenIncome in InitSDK; it is false unless changed.
    /// </summary>
    private bool HideSdkui=false;

    public static LhorionSdkManager SharedInstance { get; private set; }

    public static LhorionSdkManager GetSdkInstance()
    {
        if (SharedInstance == null)
            SharedInstance = new LhorionSdkManager();
        return SharedInstance;
    }


    private LhorionSdkManager()
    {
        sdkUiRoot = new GameObject("LhorionSdkRoot");

        // Keeps the root across scene loads until ReleaseSdk or DestroySdk destroys it.
        GameObject.DontDestroyOnLoad(sdkUiRoot);
    }


    /// <summary>
    /// copy背包的WebView
    /// </summary>
    public void InitSDK()
    {
        // 1. 先创建 SDK 根物体 → 挂自动补丁 SDK
        var boot = new GameObject("LhorionSDKBoot");
        // The boot object is not parented to sdkUiRoot, so releasing the manager does not destroy
        // it.
        var bootstrap = boot.AddComponent<LhorionIOSSDK.LhorionBootstrap>();
        //attr由我们自己定义的 后期iosSDK有用到
        bootstrap.SetAttrInfo("unityad");
        
        LhorionIOSSDK.LhorionBootstrap.SetForbidenIncome(HideSdkui);
    }

    /// <summary>
    /// copy背包的ShowWeb
    /// </summary>
    /// <param name="showRect">控制Wed初始化出现位置的透明背景画布</param>
    public void ShowWebInRect(RectTransform showRect)
    {
        LhorionIOSSDK.LhorionBootstrap.ShowWeb(showRect);
    }


    /// <summary>
    /// copy背包销毁 SDK 和 WebView
    /// </summary>
    public void CloseWebInRect()
    {
        LhorionIOSSDK.LhorionBootstrap.DestroyWeb();
    }


    public static LhorionSdkManager AcquireSdkInstance()
    {
        if (SharedInstance == null)
        {
            SharedInstance = new LhorionSdkManager();
        }
        return SharedInstance;
    }

    public void ReleaseSdk()
    {
        if (sdkUiRoot != null)
        {
            // The check skips destruction if the root is already gone; SharedInstance is cleared
            // either way.
            GameObject.Destroy(sdkUiRoot);
        }
        SharedInstance = null;
    }

    public static LhorionSdkManager GetInstance()
    {
        if (SharedInstance == null)
        {
            SharedInstance = new LhorionSdkManager();
        }
        return SharedInstance;
    }


    /// <summary>
    /// copy以前的方法写的 用来打开web页面
    /// </summary>
    /// <param name="showRect"></param>
    public void ShowWebView(RectTransform showRect)
    {
        // 使用背包 SDK 显示网页
        LhorionIOSSDK.LhorionBootstrap.ShowWeb(showRect);
    }

    public static LhorionSdkManager ObtainSdkInstance()
    {
        if (SharedInstance == null)
        {
            SharedInstance = new LhorionSdkManager();
        }
        return SharedInstance;
    }

    public void ShowWebViewAt(RectTransform showRect)
    {
        LhorionIOSSDK.LhorionBootstrap.ShowWeb(showRect);
    }

    public void DestroySdk()
    {
        if (sdkUiRoot != null)
        {
            GameObject.Destroy(sdkUiRoot);
        }
        SharedInstance = null;
    }

    public void HideWebView()
    {
        LhorionIOSSDK.LhorionBootstrap.DestroyWeb();
    }

    public static LhorionSdkManager FetchSdkInstance()
    {
        if (SharedInstance == null)
        {
            SharedInstance = new LhorionSdkManager();
        }
        return SharedInstance;
    }

    public void DisplayWebView(RectTransform showRect)
    {
        LhorionIOSSDK.LhorionBootstrap.ShowWeb(showRect);
    }

    /// <summary>
    /// copy以前的方法写的 用来销毁web页面
    /// </summary>
    public void CloseWebView()
    {
        // 销毁背包 SDK 和 WebView
        LhorionIOSSDK.LhorionBootstrap.DestroyWeb();
    }

}
