using UnityEngine;

// 全局事件ID定义
public static class GameEventIds
{

    /// <summary>
    /// Ids are handed out by ++uid in declaration order, so inserting a line renumbers everything
    /// after it. Ids start at 1.
    /// </summary>
    public const uint BASE = 0;
    private static uint uid = 0;

    //these are events where no parameter is needed
    public static readonly uint App_Quit = ++uid;		//程序退出
    public static readonly uint App_Focus_False = ++uid;//程序游戏失去焦点 弹出界面
    public static readonly uint App_Pause_True = ++uid;//运行时 手机置后台
    public static readonly uint App_GamePause = ++uid;//游戏暂停
    public static readonly uint App_GameResume = ++uid;//游戏恢复
    public static readonly uint App_SwitchLanguage = ++uid;//语言切换 

    public static readonly uint UI_DisplayLoadingUI = ++uid;  //显示加载界面
    public static readonly uint UI_HideLoadingUI = ++uid;  //隐藏加载界面
    public static readonly uint UI_LoadingInitAsset = ++uid; //加载初始化资源(弹窗管理初始化 )

    public static readonly uint AppManagerRegister = ++uid; //注册AppManager   
    public static readonly uint InitUIMgr = ++uid; //初始化 UIMgrInit  

    public static readonly uint UIEvent_UIOpen = ++uid;  //打开界面
    public static readonly uint UIEvent_UIClose = ++uid;  //关闭界面
    public static readonly uint UIEvent_UIDisplay = ++uid;  //显示界面
    public static readonly uint UIEvent_UIHide = ++uid;  //隐藏界面

    /// <summary>
    /// 按键事件
    /// </summary>
    public static readonly uint KeyCode_Home = ++uid;
    public static readonly uint KeyCode_Escape = ++uid;
    /// <summary>
    /// 游戏快慢调整
    /// </summary>
    public static readonly uint TimeScale_Change = ++uid;
    /// <summary>
    /// 游戏是否可以点击 true 可以点击 false 不可点击
    /// </summary>
    public static readonly uint WorldRaycast_EnableChange = ++uid;
    /// <summary>
    /// Declared after the others so the earlier ids stay unchanged.
    /// </summary>
    public static readonly uint App_Focus_True = ++uid;//程序游戏获得焦点 弹出界面
    /// <summary>
    /// 登录初始化
    /// </summary>
    public static readonly uint LoginInit = ++uid;

}

/// <summary>
/// Has its own counter, so its ids overlap with GameEventIds values starting from 1.
/// </summary>
public static class AppLifecycleEventIds
{
    public const uint BASE = 0;
    private static uint uid = 0;
    public static readonly uint App_Focus_True = ++uid;//程序游戏获得焦点 弹出界面
    public static readonly uint App_Pause_False = ++uid;
}
