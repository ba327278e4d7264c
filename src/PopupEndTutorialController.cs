/*
 * Lets the end-of-tutorial popup's close button hide the popup through PopupController, running
 * CloseButtonPressedAction only after the hide completes.
 */
using System;
using Assets._Scripts.Control;
using Assets._Scripts.Data;
using Assets._Scripts.Level;
using Assets._Scripts.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets._Scripts.Popup
{
	public class PopupEndTutorialController : MonoBehaviour
	{
		public Action CloseButtonPressedAction;

		[SerializeField]
		private Button _mainButton;

		public void Start()
		{
			UIUtils.SetHighlight();
		}

		public void CloseButtonPressedListener()
		{
			// Finds PopupController on each press. Because the action is passed as the hide
			// callback, it runs only after the popup has left.
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(PopupHidedWithCloseButtonPressed);
		}

		private void PopupHidedWithCloseButtonPressed()
		{
			if (CloseButtonPressedAction != null)
			{
				CloseButtonPressedAction();
			}
		}

		public void SetData()
		{
		}
	}
}
