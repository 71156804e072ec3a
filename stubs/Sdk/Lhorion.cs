// Stand-in for the vendor's native LhorionIOSSDK (not the real SDK): records its calls, shows nothing; XInput reads UnityEngine.Input.
using System.Collections.Generic;
using UnityEngine;

namespace LhorionIOSSDK
{
    public class LhorionBootstrap : MonoBehaviour
    {
        public static readonly List<string> Calls = new List<string>();
        public string attrInfo;

        public void SetAttrInfo(string attr) { attrInfo = attr; Calls.Add("SetAttrInfo " + attr); }
        public static void SetForbidenIncome(bool forbid) => Calls.Add("SetForbidenIncome " + forbid);
        public static void ShowWeb(RectTransform rect) => Calls.Add("ShowWeb " + (rect != null ? rect.name : "null"));
        public static void DestroyWeb() => Calls.Add("DestroyWeb");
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
