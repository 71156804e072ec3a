// Stand-in for the vendor's native LhorionIOSSDK (not the real SDK): logs its calls, shows nothing; XInput reads UnityEngine.Input.
using UnityEngine;

namespace LhorionIOSSDK
{
    public class LhorionBootstrap : MonoBehaviour
    {
        public string attrInfo;

        public void SetAttrInfo(string attr) { attrInfo = attr; Debug.Log("Lhorion SDK: SetAttrInfo " + attr); }
        public static void SetForbidenIncome(bool forbid) => Debug.Log("Lhorion SDK: SetForbidenIncome " + forbid);
        public static void ShowWeb(RectTransform rect) => Debug.Log("Lhorion SDK: ShowWeb " + (rect != null ? rect.name : "null"));
        public static void DestroyWeb() => Debug.Log("Lhorion SDK: DestroyWeb");
    }

    public static class XInput
    {
        public static int touchCount => Input.touchCount;
        public static Touch GetTouch(int index) => Input.GetTouch(index);
        public static bool GetMouseButtonDown(int button) => Input.GetMouseButtonDown(button);
        public static bool GetMouseButton(int button) => Input.GetMouseButton(button);
        public static bool GetMouseButtonUp(int button) => Input.GetMouseButtonUp(button);
        public static Vector3 mousePosition => Input.mousePosition;
    }
}

namespace Lhorion.Runtime
{
    internal static class RuntimeMarker { }
}
