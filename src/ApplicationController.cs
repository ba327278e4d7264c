/*
 * Holds app-wide flags set in the Inspector: premium availability is read through a method, while
 * GoToLockedLevel is a plain public field.
 */
using UnityEngine;

namespace Assets._Scripts.Control
{
	public class ApplicationController : MonoBehaviour
	{
		[SerializeField]
		private bool _isPremiumVersionAvailable = true;

		public bool GoToLockedLevel;

		public bool IsPremiumVersionAvailable()
		{
			return _isPremiumVersionAvailable;
		}
	}
}
