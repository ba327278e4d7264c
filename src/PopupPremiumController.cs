/*
 * Forwards the premium popup's close and buy buttons straight to their actions, skipping any that
 * are null. Unlike most popups here, it never calls HidePopup itself.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupPremiumController : MonoBehaviour
	{
		public Action ActionButtonClosePressed;

		public Action ActionButtonBuyPressed;

		public void ButtonClosePressedListener()
		{
			InvokeAction(ActionButtonClosePressed);
		}

		public void ButtonBuyPressedListener()
		{
			InvokeAction(ActionButtonBuyPressed);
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
