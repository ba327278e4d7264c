/*
 * Calls BackListener on the frame Escape is pressed; while the listener is null, the key is
 * ignored.
 */
using System;
using UnityEngine;

namespace Assets._Scripts.Control
{
	public class GesturesController : MonoBehaviour
	{
		public Action BackListener;

		private void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape) && BackListener != null)
			{
				BackListener();
			}
		}
	}
}
