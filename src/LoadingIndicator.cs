/*
 * A lobby-package component that only caches its first transition after base construction.
 * CreateInstance builds it by package and item name, and its URL constant is the one registered
 * for it by LobbyPackageBinder.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LoadingIndicator : UiComponent {
    public UiTransition ShowTransition;

    public const string URL = "ui://gytj501crnhkn";

    public LoadingIndicator()
    {
    }

    new public static LoadingIndicator CreateInstance()
    {
        return (LoadingIndicator)ObjectFactory.CreateObject("ZM_Lobby_03", "com_payloading");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        ShowTransition = GetTransitionAt(0);
    }
}
