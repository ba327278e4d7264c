/*
 * Handles this tutorial popup's OK button by asking PopupController to hide the popup and firing
 * ButtonOkPressedAction, if set, from that callback.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupTutorialHedgehogJump : MonoBehaviour
	{
		public Action ButtonOkPressedAction;

		public void ButtonOkPressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(ButtonOkPressedAction);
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
