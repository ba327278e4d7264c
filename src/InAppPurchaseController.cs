/*
 * Buys coin packs and the premium version through the store, and credits UserData only when the
 * purchase call returns true.
 */
using Assets._Scripts.Data;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Assets._Scripts.Control
{
	public class InAppPurchaseController : MonoBehaviour
	{
		[SerializeField]
		private int[] _coinsPacks = { 100, 300, 1000 };

		private UserData _userData;

		private void Awake()
		{
			_userData = UnityEngine.Object.FindObjectOfType<UserData>();
		}

		public void PurchaseCoinsPack1()
		{
			PurchaseCoinsPack(1);
		}

		public void PurchaseCoinsPack2()
		{
			PurchaseCoinsPack(2);
		}

		public void PurchaseCoinsPack3()
		{
			PurchaseCoinsPack(3);
		}

		/// <summary>
		/// pack is 1-based: pack 2 buys "coins_pack_2" and adds _coinsPacks[1], which is 300 by
		/// default. An Inspector array shorter than pack throws.
		/// </summary>
		private void PurchaseCoinsPack(int pack)
		{
			if (Store.Purchase("coins_pack_" + pack))
			{
				_userData.Coins += _coinsPacks[pack - 1];
			}
		}

		public void PurchasePremiumVersionProduct()
		{
			if (Store.Purchase("premium_version"))
			{
				_userData.IsPremiumVersion = true;
			}
		}
	}
}
