/*
 * Handles the new-island popup's play button by asking PopupController to hide the popup and
 * firing ButtonPlayPressedAction, if set, from that callback.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupNewIslandController : MonoBehaviour
	{
		public Action ButtonPlayPressedAction;

		public void ButtonPlayPressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(ButtonPlayPressedAction);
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
