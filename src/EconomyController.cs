/*
 * Prices continuing a run in coins by checking and spending the balance in the scene's UserData,
 * which Awake looks up once.
 */
using Assets._Scripts.Data;
using UnityEngine;

namespace Assets._Scripts.Control
{
	public class EconomyController : MonoBehaviour
	{
		[SerializeField]
		private int _continueCost = 100;

		private UserData _userData;

		private void Awake()
		{
			_userData = UnityEngine.Object.FindObjectOfType<UserData>();
		}

		public bool CanCantinueWithCoins()
		{
			return _userData.Coins >= _continueCost;
		}

		/// <summary>
		/// Precondition: CanCantinueWithCoins has returned true, because this subtraction has no
		/// check of its own.
		/// </summary>
		public void ContinueGameWithUseCoins()
		{
			_userData.Coins -= _continueCost;
		}
	}
}
