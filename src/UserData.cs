/*
 * Keeps the player's progress and flags: coins, premium status, the last played pack, each pack's
 * last level, and death counts per level and overall. The level limits come from the Inspector and
 * apply equally to every pack.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets._Scripts.Data
{
	public class UserData : MonoBehaviour
	{
		[SerializeField]
		private int _levelCount = 30;

		[SerializeField]
		private int _freeLevelCount = 10;

		public int LastPlayedPackId;

		public bool IsPremiumVersion;

		public bool IsRatePopupShown;

		public bool IsRoofbotCrossPromoPopupShown;

		public int DieCount;

		public int PopupTutorialHedgehogShownCount;

		public int Coins;

		private readonly Dictionary<int, int> _lastPlayedLevelIds = new Dictionary<int, int>();

		private readonly Dictionary<string, int> _levelDieCounts = new Dictionary<string, int>();

		public int GetLastPlayedLevelId(int packId)
		{
			int levelId;
			// A pack that was never set starts at level 1.
			return _lastPlayedLevelIds.TryGetValue(packId, out levelId) ? levelId : 1;
		}

		public void SetLastPlayedLevelId(int packId, int levelId)
		{
			_lastPlayedLevelIds[packId] = levelId;
		}

		public bool IsLastLevel(int packId, int levelId)
		{
			// packId is not consulted; with the default of 30, levels 30 and above count as last.
			return levelId >= _levelCount;
		}

		public bool IsCanUnlockLevel(int packId, int levelId)
		{
			// With the defaults, levels 1 to 10 are open to everyone, and level 11 onward needs
			// IsPremiumVersion.
			return levelId <= _freeLevelCount || IsPremiumVersion;
		}

		public int GetLevelDieCount(int packId, int levelId)
		{
			int dieCount;
			// Keys join pack and level with an underscore, so pack 2, level 15 is "2_15"; a level
			// never recorded counts 0.
			return _levelDieCounts.TryGetValue(packId + "_" + levelId, out dieCount) ? dieCount : 0;
		}

		public void IncrementLevelDieCount(int packId, int levelId)
		{
			_levelDieCounts[packId + "_" + levelId] = GetLevelDieCount(packId, levelId) + 1;
			// DieCount also rises here, totalling deaths across all levels.
			DieCount++;
		}
	}
}
