/*
 * Forwards the rate popup's later and sure buttons directly to their actions, skipping any that
 * are null; no HidePopup call is made here.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupRateController : MonoBehaviour
	{
		public Action ButtonLaterPressedAction;

		public Action ButtonSurePressedAction;

		public void ButtonLaterPressedListener()
		{
			InvokeAction(ButtonLaterPressedAction);
		}

		public void ButtonSurePressedListener()
		{
			InvokeAction(ButtonSurePressedAction);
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
