/*
 * Handles the tutorial popup's close button by asking PopupController to hide the popup and firing
 * CloseButtonPressedAction, if set, from that callback.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupTutorialController : MonoBehaviour
	{
		public Action CloseButtonPressedAction;

		public void CloseButtonPressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(CloseButtonPressedAction);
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
