/*
 * A singleton facade that forwards touch and mouse queries to XInput; a later instance destroys
 * its own GameObject and keeps the first one.
 */
using UnityEngine;
using LhorionIOSSDK;


public class InputHelper : MonoBehaviour
{
    public static InputHelper Instance;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public int TouchCount => XInput.touchCount;

    public Touch GetTouch(int index) => XInput.GetTouch(index);

    public bool GetMouseButtonDown(int button) => XInput.GetMouseButtonDown(button);

    public bool GetMouseButton(int button) => XInput.GetMouseButton(button);

    public bool GetMouseButtonUp(int button) => XInput.GetMouseButtonUp(button);

    public Vector3 MousePosition => XInput.mousePosition;
}
