/*
 * Reports the two ways a revive offer can end without a revive to Unity Analytics, each as a
 * custom event carrying the pack and level numbers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets._Scripts.Control
{
	public class AnalyticsController : MonoBehaviour
	{
		public void SendTimeOutReviveEvent(int packId, int levelId)
		{
			SendLevelEvent("revive_time_out", packId, levelId);
		}

		public void SendCloseReviveEvent(int packId, int levelId)
		{
			SendLevelEvent("revive_close", packId, levelId);
		}

		/// <summary>
		/// For example, pack 2 and level 7 send the event with "pack"=2 and "level"=7 as boxed
		/// ints.
		/// </summary>
		private void SendLevelEvent(string eventName, int packId, int levelId)
		{
			UnityEngine.Analytics.Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "pack", packId }, { "level", levelId } });
		}
	}
}
