/*
 * Handles the settings popup's close button by asking PopupController to hide the popup and firing
 * ButtonClosePressedAction, if set, from that callback.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupSettingsController : MonoBehaviour
	{
		public Action ButtonClosePressedAction;

		public void ButtonClosePressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(ButtonClosePressedAction);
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
