/*
 * Drives the level-failed popup: SetData shows how far the run got as a percent, along with the
 * attempt count. Close and restart each call PopupController.HidePopup, and its callback fires the
 * matching action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets._Scripts.Popup
{
	public class PopupLevelFailController : MonoBehaviour
	{
		public Action CloseButtonPressedAction;

		public Action RestartButtonPressedAction;

		[SerializeField]
		private Text _distanceText;

		[SerializeField]
		private Text _attemptCountText;

		public void SetData(int distance, int attemptCount)
		{
			// A distance of 42 shows "42%".
			_distanceText.text = distance + "%";
			_attemptCountText.text = attemptCount.ToString();
		}

		public void CloseButtonPressedListener()
		{
			// The action runs only inside HidePopup's callback, so it depends on PopupController
			// invoking that callback.
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(CloseButtonPressedAction);
			});
		}

		public void RestartButtonPressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(RestartButtonPressedAction);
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
