/*
 * Handles this settings popup's close button by asking PopupController to hide the popup and
 * firing ActionButtonClosePressed, if set, from that callback.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupSettingsSteamController : MonoBehaviour
	{
		public Action ActionButtonClosePressed;

		public void ButtonClosePressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(ActionButtonClosePressed);
			});
		}

		private static void InvokeAction(Action action)
		{
			if (action != null)
			{
				action();
			}
		}
	}
}
