// Stand-in for the vendor's native H5 web view over the game (DontConfuse.WebviewManager, not the real plugin): logs what it is asked, shows nothing.
using UnityEngine;

namespace DontConfuse
{
    public class WebviewManager
    {
        public static WebviewManager Instance { get; } = new WebviewManager();

        public void SetFullScreen() => Debug.Log("H5 view: SetFullScreen");

        public void SetOffset(int x, int y) => Debug.Log($"H5 view: SetOffset {x} {y}");

        public void SetPadding(float left, float top, float right, float bottom) => Debug.Log($"H5 view: SetPadding {left} {top} {right} {bottom}");

        public void SetBtn(int left, int top, int right, int bottom) => Debug.Log($"H5 view: SetBtn {left} {top} {right} {bottom}");

        public void RefreshUrl() => Debug.Log("H5 view: RefreshUrl");

        public void SetDarkThough(bool though) => Debug.Log("H5 view: SetDarkThough " + though);

        public void ShowH5View(bool show) => Debug.Log("H5 view: ShowH5View " + show);

        public void setFlyBtnTag(bool flag) => Debug.Log("H5 view: setFlyBtnTag " + flag);

        public void setRewardBtnTag(bool flag) => Debug.Log("H5 view: setRewardBtnTag " + flag);
    }
}
