// Stand-in for the unity-webview plugin's Gree.UnityWebView web view (not the real plugin): logs the pages it loads and its showing or hiding, shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Gree.UnityWebView
{
    public class WebViewObject1 : MonoBehaviour
    {
        public static readonly List<string> LoadedUrls = new List<string>();
        public static readonly List<string> EvaluatedJS = new List<string>();
        public Action<string> callback;
        public int[] margins = new int[4];
        public bool visible, scrollBounce = true;

        public void Init(Action<string> cb = null) => callback = cb;
        public void SetMargins(int left, int top, int right, int bottom) => margins = new[] { left, top, right, bottom };
        public void SetScrollBounceEnabled(bool enabled) => scrollBounce = enabled;
        public void LoadURL(string url) { LoadedUrls.Add(url); Debug.Log("Web view: LoadURL " + url); }
        public void SetVisibility(bool v) { visible = v; Debug.Log("Web view: SetVisibility " + v); }
        public void EvaluateJS(string js) => EvaluatedJS.Add(js);
    }
}
