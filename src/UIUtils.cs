/*
 * Gives event-system selection to the first Button found in the current popup's hierarchy. With no
 * button, the selection is unchanged. If no PopupController exists, the lookup throws.
 */
using Assets._Scripts.Popup;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets._Scripts.Util
{
	public static class UIUtils
	{
		public static void SetHighlight()
		{
			Button button = UnityEngine.Object.FindObjectOfType<PopupController>().CurrentPopup().GetComponentInChildren<Button>();
			if (null != button)
			{
				EventSystem.current.SetSelectedGameObject(button.gameObject);
			}
		}
	}
}
