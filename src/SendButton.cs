/*
 * Send button used by ChatPanel, holding a state controller and the text_remainNum label.
 */
using UnityEngine;
using DG.Tweening;

public class SendButton : UiButton
{
	public UiController state;
	public TextLabel text_remainNum;
	public const string URL = "ui://tksc66j2cv0eh";

	/// <summary>
	/// state is controller 0 and text_remainNum is child 2. Children 0 and 1 are not cached.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		state = GetControllerAt(0);
		text_remainNum = (TextLabel)GetChildAt(2);
	}

	/// <summary>
	/// The numbered factories differ from CreateInstance only in the identifier pair they pass.
	/// </summary>
	public static SendButton CreateSecondary()
	{
		return (SendButton)ObjectFactory.CreateObject("Tvd6nK/2a+jBZzzMRNTS/oFwBfuNMUsQtxn9XXvWNYo=", "DxEiARENEf8kch7q1NNZAzFN/PMX/+wcrGnklfgNbOs=");
	}
	
	public SendButton()
	{
	}
	
	public static SendButton CreateTertiary()
	{
		return (SendButton)ObjectFactory.CreateObject("sbwzstDtc18G1hoSYDzjwPorLdlBchAkBVSnKXsHFgU=", "MrgiFiZRYGCJlBEo0glMLQDV/uE/EvA/qw6se0VK4/8=");
	}

	public static SendButton CreateInstance()
	{
		return (SendButton)ObjectFactory.CreateObject("LG_AIchat","btn_send");
	}
}
