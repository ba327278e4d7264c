/*
 * Runs a level's end states. Each one sets IsPlaying to false, records deaths in UserData and asks
 * the scene's PopupController for the fail, revive or win popup; the scene methods then reload for
 * a retry, the next level or the intro. Awake must find both PopupController and UserData, and it
 * registers this controller on the popup controller. The current pack and level are read from
 * UserData on every call and are never cached.
 */
using Assets._Scripts.Data;
using Assets._Scripts.Popup;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets._Scripts.Level
{
	public class GameController : MonoBehaviour
	{
		public int Distance;

		public bool IsPlaying = true;

		private PopupController _popupController;

		private UserData _userData;

		private void Awake()
		{
			_popupController = UnityEngine.Object.FindObjectOfType<PopupController>();
			_popupController.GameController = this;
			_userData = UnityEngine.Object.FindObjectOfType<UserData>();
		}

		private int PackId()
		{
			return _userData.LastPlayedPackId;
		}

		private int LevelId()
		{
			return _userData.GetLastPlayedLevelId(PackId());
		}

		public void ShowPopupLevelFailed()
		{
			IsPlaying = false;
			// The count is incremented before it is read, so the first death on a level shows 1.
			_userData.IncrementLevelDieCount(PackId(), LevelId());
			_popupController.ShowPopupLevelFailed(Distance, _userData.GetLevelDieCount(PackId(), LevelId()));
		}

		public void ShowPopupRevive()
		{
			IsPlaying = false;
			// Distance is a percent of the level, so a run that covered 70 shows 30 remaining.
			_popupController.ShowPopupRevive(100 - Distance);
		}

		public void ShowPopupWin()
		{
			IsPlaying = false;
			// Attempts are the deaths plus this winning run: two deaths and then a win show 3.
			_popupController.ShowPopupLevelWin(_userData.GetLevelDieCount(PackId(), LevelId()) + 1);
		}

		public void LoadIntroScene()
		{
			SceneManager.LoadScene("IntroScene");
		}

		public void RestartLevel()
		{
			SceneManager.LoadScene("GameScene");
		}

		public void LoadNextScene()
		{
			// The next level is saved before the reload so that the reloaded scene reads it; level
			// 5 becomes 6.
			_userData.SetLastPlayedLevelId(PackId(), LevelId() + 1);
			SceneManager.LoadScene("GameScene");
		}

		public void ShowHeyzapRewardVideo()
		{
			try
			{
				// The last argument joins the popup controller's object name with two more
				// comma-separated fields. Any exception from the Java call is swallowed, and
				// IsPlaying is left as it was.
				new AndroidJavaClass("com.kdivs.KdTool").CallStatic("showKds", "video", 5, _popupController.name + ",EvlalioButtonFree,buttonfree");
			}
			catch
			{
			}
		}

		/// <summary>
		/// This method and the three below it each only set IsPlaying back to true.
		/// </summary>
		public void ContinuePlaying()
		{
			IsPlaying = true;
		}

		public void UnPauseGame()
		{
			IsPlaying = true;
		}

		public void ContinueTutorial()
		{
			IsPlaying = true;
		}

		public void ContinuePlayingAfterTutorialPopupEndClose()
		{
			IsPlaying = true;
		}
	}
}
