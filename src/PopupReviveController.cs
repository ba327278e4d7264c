/*
 * Runs the revive offer. SetData shows the remaining percent, and a countdown ticks down each
 * frame from the moment the component updates. When it reaches zero, TimeOverAction fires once.
 * Pressing any of the four buttons first stops the countdown, so the time-out cannot fire after a
 * choice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets._Scripts.Popup
{
	public class PopupReviveController : MonoBehaviour
	{
		public Action TimeOverAction;

		public Action ButtonWatchVideoPressedAction;

		public Action CloseButtonPressedAction;

		public Action ButtonCoinsPressedAction;

		public Action ButtonFreeRevivePressedAction;

		[SerializeField]
		private Text _remainPercentText;

		[SerializeField]
		private float _countdown = 5f;

		/// <summary>
		/// Set once and never cleared here, so the countdown runs at most once per component
		/// instance.
		/// </summary>
		private bool _isCountdownStopped;

		public void SetData(int remainPercent)
		{
			_remainPercentText.text = remainPercent + "%";
		}

		private void Update()
		{
			if (!_isCountdownStopped)
			{
				_countdown -= Time.deltaTime;
				if (_countdown <= 0f)
				{
					// The flag is set before the action is invoked, so a handler that keeps this
					// object alive gets no second call.
					_isCountdownStopped = true;
					InvokeAction(TimeOverAction);
				}
			}
		}

		public void ButtonWatchVideoPressedListener()
		{
			_isCountdownStopped = true;
			InvokeAction(ButtonWatchVideoPressedAction);
		}

		public void CloseButtonPressedListener()
		{
			_isCountdownStopped = true;
			InvokeAction(CloseButtonPressedAction);
		}

		public void ButtonCoinsPressedListener()
		{
			_isCountdownStopped = true;
			InvokeAction(ButtonCoinsPressedAction);
		}

		public void ButtonFreeRevivePressedListener()
		{
			_isCountdownStopped = true;
			InvokeAction(ButtonFreeRevivePressedAction);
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
