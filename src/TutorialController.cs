/*
 * Exposes, through GetPopup, a popup object assigned in the Inspector.
 */
using UnityEngine;

namespace Assets._Scripts.Level
{
	public class TutorialController : MonoBehaviour
	{
		[SerializeField]
		private GameObject _popup;

		public GameObject GetPopup()
		{
			return _popup;
		}
	}
}
