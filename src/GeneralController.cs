/*
 * Holds Inspector-set references to the application controller and the in-app purchase controller.
 */
using UnityEngine;

namespace Assets._Scripts.Control
{
	public class GeneralController : MonoBehaviour
	{
		public ApplicationController Application;

		public InAppPurchaseController InAppPurchase;
	}
}
