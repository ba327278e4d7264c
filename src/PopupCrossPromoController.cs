/*
 * Handles the cross-promotion popup's close and play buttons, treating the back gesture as close.
 * Each asks PopupController to hide the popup and runs the action PopupController assigned only
 * after the hide completes.
 */
using System;
using Assets._Scripts.Control;
using Assets._Scripts.Util;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupCrossPromoController : MonoBehaviour
	{
		/// <summary>
		/// Assigned by PopupController right after instantiation, once Awake has run but before
		/// Start.
		/// </summary>
		public Action ButtonClosePressedAction;

		public Action ButtonPlayPressedAction;

		private PopupController _popupController;

		private GesturesController _gesturesController;

		private void Awake()
		{
			_popupController = UnityEngine.Object.FindObjectOfType<PopupController>();
			_gesturesController = UnityEngine.Object.FindObjectOfType<GesturesController>();
		}

		private void Start()
		{
			UIUtils.SetHighlight();
			_gesturesController.BackListener += BackButtonPressedActionListener;
		}

		private void BackButtonPressedActionListener()
		{
			// Unsubscribes first so a second back press during the hide tween cannot call close
			// again.
			_gesturesController.BackListener -= BackButtonPressedActionListener;
			ButtonClosePressedListener();
		}

		public void ButtonClosePressedListener()
		{
			_popupController.HidePopup(PopupHideWithButtonClosePressedAction);
		}

		private void PopupHideWithButtonClosePressedAction()
		{
			if (ButtonClosePressedAction != null)
			{
				ButtonClosePressedAction();
			}
		}

		public void ButtonPlayPressedListener()
		{
			_popupController.HidePopup(PopupHidedWithButtonPlayPressedAction);
		}

		private void PopupHidedWithButtonPlayPressedAction()
		{
			if (ButtonPlayPressedAction != null)
			{
				ButtonPlayPressedAction();
			}
		}

		/// <summary>
		/// Detaches the back listener however the popup is removed. The null check covers a
		/// gestures controller that was not found or is already gone.
		/// </summary>
		private void OnDestroy()
		{
			if (null != _gesturesController)
			{
				_gesturesController.BackListener -= BackButtonPressedActionListener;
			}
		}
	}
}
