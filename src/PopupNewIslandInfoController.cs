/*
 * An empty component with no fields or methods, so it adds no behavior of its own.
 */
using UnityEngine;

namespace Assets._Scripts.Popup
{
	public class PopupNewIslandInfoController : MonoBehaviour
	{
	}
}
