/// <summary>
/// Login screen component whose four children, indexes 0 to 3, are bound in order to a start
/// button, a privacy view, and two plain buttons. The first two need StartButton and PrivacyView to
/// be produced for those children, or the casts throw. The static methods create the item through
/// ObjectFactory and cast it; the lettered ones pass other string pairs.
/// </summary>
public class LoginPage : UiComponent {
    public StartButton btn_login;
    public PrivacyView text_privacy_user;
    public UiButton btn_space;
    public UiButton btn_error;
    public const string URL = "ui://8u2p5uv6sebx6";
    /// <summary>
    /// Uses the same package name as PrivacyView and StartButton, whose items appear as children
    /// here.
    /// </summary>
    public static LoginPage CreateInstance() { return (LoginPage)ObjectFactory.CreateObject("ZM_Login_05", "com_login_page"); }
    public static LoginPage CreateLoginPageB() { return (LoginPage)ObjectFactory.CreateObject("1zimnbpLnZq1nADZJXZlLkLiw+yiABWPkTlL/RPEHFs=", "gbhFg52//+MtA321XmbLuujAgPo6H4XXIhYLgf+fhvA="); }
    public static LoginPage CreateLoginPageC() { return (LoginPage)ObjectFactory.CreateObject("pVdsMeKRg+Lfv5+CXzErbZEVUkQhIGIzbmCGs33kjXw=", "jTW5Dl6IBi/9GFpf5lTD5eATbYozq16E9DnDggrPZPs="); }
    public static LoginPage CreateLoginPageA() { return (LoginPage)ObjectFactory.CreateObject("IvUpeBwPCA8jRwnFA0wZnKHTaXYDSeHXNBokxYMkLrM=", "Xy7DX5ltxARkexBkVL7x7Knmafv7hS7ZE1JDAepDi/8="); }
    public static LoginPage CreateLoginPageD() { return (LoginPage)ObjectFactory.CreateObject("VmbUiboCMw9lEYc5fYJ1KDgbnboyuNr/6kxHKcIZIe8=", "EEr+WBxj7+M27JVzpqCVz83ZsifuROaejNWebrsKTEs="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Every child from 0 to 3 is bound, with no gaps.
        btn_login = (StartButton)GetChildAt(0);
        // Although named like a text field, this child is cast to PrivacyView, which binds its own
        // rich text child 0.
        text_privacy_user = (PrivacyView)GetChildAt(1);
        btn_space = (UiButton)GetChildAt(2);
        btn_error = (UiButton)GetChildAt(3);
    }
}
