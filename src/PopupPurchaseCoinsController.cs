/*
 * Routes the coin shop popup's buttons to action fields. Close goes through
 * PopupController.HidePopup and fires its action from that callback. The three pack buttons fire
 * their actions at once with no HidePopup call.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupPurchaseCoinsController : MonoBehaviour
	{
		public Action ButtonClosePressedAction;

		public Action ButtonCoinsPack1PressedAction;

		public Action ButtonCoinsPack2PressedAction;

		public Action ButtonCoinsPack3PressedAction;

		public void ButtonClosePressedListener()
		{
			UnityEngine.Object.FindObjectOfType<PopupController>().HidePopup(delegate
			{
				InvokeAction(ButtonClosePressedAction);
			});
		}

		public void ButtonCoinsPack1PressedListener()
		{
			InvokeAction(ButtonCoinsPack1PressedAction);
		}

		public void ButtonCoinsPack2PressedListener()
		{
			InvokeAction(ButtonCoinsPack2PressedAction);
		}

		public void ButtonCoinsPack3PressedListener()
		{
			InvokeAction(ButtonCoinsPack3PressedAction);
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
