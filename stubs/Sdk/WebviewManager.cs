using System.Collections.Generic;

namespace DontConfuse
{
    /// <summary>
    /// The native H5 web view over the game. Nothing is shown here: each request is recorded, one
    /// line in Calls.
    /// </summary>
    public class WebviewManager
    {
        public static WebviewManager Instance { get; } = new WebviewManager();

        public readonly List<string> Calls = new List<string>();

        public void SetFullScreen() => Calls.Add("SetFullScreen");

        public void SetOffset(int x, int y) => Calls.Add($"SetOffset {x} {y}");

        public void SetPadding(float left, float top, float right, float bottom) => Calls.Add($"SetPadding {left} {top} {right} {bottom}");

        public void SetBtn(int left, int top, int right, int bottom) => Calls.Add($"SetBtn {left} {top} {right} {bottom}");

        public void RefreshUrl() => Calls.Add("RefreshUrl");

        public void SetDarkThough(bool though) => Calls.Add("SetDarkThough " + though);

        public void ShowH5View(bool show) => Calls.Add("ShowH5View " + show);

        public void setFlyBtnTag(bool flag) => Calls.Add("setFlyBtnTag " + flag);

        public void setRewardBtnTag(bool flag) => Calls.Add("setRewardBtnTag " + flag);
    }
}
