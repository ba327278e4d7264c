/*
 * Routes the pause popup's resume, restart and quit buttons. Each asks PopupController to hide the
 * popup and passes a callback that fires the matching action field. An action left null is
 * skipped, so an unwired button only makes the HidePopup call.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupPauseController : MonoBehaviour
	{
		public Action ButtonResumePressedAction;

		public Action ButtonRestartPressedAction;

		public Action ButtonQuitPressedAction;

		public void ButtonResumePressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(ButtonResumePressedAction);
			});
		}

		public void ButtonRestartPressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(ButtonRestartPressedAction);
			});
		}

		public void ButtonQuitPressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(ButtonQuitPressedAction);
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
