/*
 * Logs errors and opens one- and two-button modal windows. Both Show methods pass Open a flat list
 * that alternates button text and callback. Open builds labels for the title, body and each
 * button, and can add an icon prefab. Pressing a button destroys the window and then runs that
 * button's callback.
 */
using UnityEngine;
using System;

/// <summary>
/// Error reports and the generic modal windows.
/// </summary>
public static class GuiManager
{
	public static void ErrorMessage(string text)
	{
		Debug.LogError(text)	;
	}
	
	public static ModalWindow ShowModal_1Button(string title, string body, string buttonText, bool canBeCanceledByTappingOutside, string iconPrefabName, bool rotateFacebookImage, Action buttonCallback = null)
	{
		return ModalWindow.Open(title, body, iconPrefabName, buttonText, buttonCallback);
	}
	
	public static ModalWindow ShowModal_2Button(string title, string body, string button1Text, string button2Text, Action button1Callback, string iconPrefabName, Action button2Callback, bool canBeCanceledByTappingOutside = false, bool rotateFacebookImage = false)
	{
		return ModalWindow.Open(title, body, iconPrefabName, button1Text, button1Callback, button2Text, button2Callback);
	}
	
	/// <summary>
	/// A modal window: its labels hold the texts, and a pressed button closes it and runs its
	/// callback.
	/// </summary>
	public class ModalWindow : MonoBehaviour
	{
		public UILabel		m_title			;
		public UILabel		m_body			;
		public UILabel[]	m_buttonLabels	;
		Action[]			m_callbacks		;
		
		internal static ModalWindow Open(string title, string body, string iconPrefabName, params object[] buttons)
		{
			// Two objects make one button. ShowModal_2Button passes four, so the window has two
			// buttons and is named Modal_2Button.
			ModalWindow window = new GameObject("Modal_" + buttons.Length / 2 + "Button").AddComponent<ModalWindow>();
			window.m_title = NewLabel(window.gameObject, title);
			window.m_body = NewLabel(window.gameObject, body);
			window.m_buttonLabels = new UILabel[buttons.Length / 2];
			window.m_callbacks = new Action[buttons.Length / 2];
			for (int i = 0; i < window.m_callbacks.Length; i++)
			{
				window.m_buttonLabels[i] = NewLabel(window.gameObject, (string)buttons[2 * i]);
				// A null callback stays null and is skipped when its button is pressed; a
				// non-Action value here throws InvalidCastException.
				window.m_callbacks[i] = (Action)buttons[2 * i + 1];
			}
			if (!string.IsNullOrEmpty(iconPrefabName))
				NGUITools.AddChild(window.gameObject, PrefabDB.GetPrefab(iconPrefabName));
			return window	;
		}
		
		static UILabel NewLabel(GameObject parent, string text)
		{
			UILabel label = NGUITools.AddChild(parent, null).AddComponent<UILabel>();
			label.text = text	;
			return label		;
		}
		
		public void Event_ButtonPressed(int index)
		{
			// Destroy takes effect at the end of the frame, so the callback below still runs with
			// the window present.
			Destroy(gameObject)	;
			if (m_callbacks[index] != null)
				m_callbacks[index]();
		}
	}
}
