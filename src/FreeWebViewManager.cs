/*
 * Keeps one persistent instance, destroying duplicates, that shows at most one in-app web view.
 * OpenWeb creates the WebViewObject1 host with OnWebMessage as its message callback, sets the
 * margins and loads the URL; CloseWeb and OnDestroy tear it down.
 */
using Gree.UnityWebView;
using UnityEngine;

public class FreeWebViewManager : MonoBehaviour
{
    public static FreeWebViewManager Instance;

    private GameObject webviewObj;
    private WebViewObject1 webViewObject;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        initView();
    }

    public void initView() 
    {
    }

    public void OpenWeb(string url)
    {
        // A second call is ignored while a view is open.
        if (webviewObj != null) return;

        webviewObj = new GameObject("WebViewObject1");
        webViewObject = webviewObj.AddComponent<WebViewObject1>();
        webViewObject.Init(OnWebMessage);

        //全面屏设置边距
        float marginTop = 0f;
        float marginBottom = 155f;

        // The top margin is the gap between the safe-area top and the screen top; for a height of
        // 2436 with safeArea.yMax 2304 it is 132 px, and the bottom margin stays fixed at 155.
        if (Screen.height - Screen.safeArea.yMax != 0f)
        {
            marginTop += Screen.height - Screen.safeArea.yMax;
        }
        
        webViewObject.SetMargins(0, (int)marginTop, 0, (int)marginBottom);

        webViewObject.SetScrollBounceEnabled(false);

        //网页加载
        webViewObject.LoadURL(url);
        webViewObject.SetVisibility(true);
    }

    void OnWebMessage(string msg)
    {
        Debug.Log("收到网页消息：" + msg);
    }

    public void CallJs(string jsCode)
    {
        if (webViewObject != null)
            webViewObject.EvaluateJS(jsCode);
    }

    public void CloseWeb()
    {
        if (webviewObj != null)
        {
            // Reuses the OnDestroy cleanup, which nulls both fields so OpenWeb can open a new view
            // afterwards.
            OnDestroy();
        }
    }

    void OnDestroy()
    {
        if (webviewObj != null)
        {
            webViewObject.SetVisibility(false);
            Destroy(webviewObj);
            webviewObj = null;
            webViewObject = null;
        }
    }
}
