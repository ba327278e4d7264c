/*
 * Drives the level-complete popup: SetData shows the attempt count, and each button asks
 * PopupController to hide the popup, passing a callback that fires the matching action. The
 * actions are public fields, so each assignment replaces the previous handler.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets._Scripts.Popup
{
	public class PopupLevelCompleteController : MonoBehaviour
	{
		public Action CloseButtonPressedAction;

		public Action NextLevelButtonPressedAction;

		[SerializeField]
		private Text _levelAttemptCountText;

		public void SetData(int levelAttemptCount)
		{
			_levelAttemptCountText.text = levelAttemptCount.ToString();
		}

		public void CloseButtonPressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(CloseButtonPressedAction);
			});
		}

		public void NextLevelButtonPressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(NextLevelButtonPressedAction);
			});
		}

		/// <summary>
		/// The null check lets an unassigned button action be skipped instead of throwing.
		/// </summary>
		private static void InvokeAction(Action action)
		{
			if (action != null)
			{
				action();
			}
		}
	}
}
