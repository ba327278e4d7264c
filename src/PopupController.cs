/*
 * Shows one main popup and one secondary popup at a time, builds each from a prefab under
 * CanvasObject, slides them in and out with DOTween, and connects each popup's button actions to
 * game, economy, analytics and purchase calls. Every main popup goes through ShowPopup, which
 * first hides any main popup already showing and stores the animation type that HidePopup later
 * plays in reverse. Hiding happens in two steps: HidePopup stores the popup and an optional
 * callback, then the tween's completion (or a direct call for None) runs RemoveCurrentPopup, which
 * calls the callback and destroys the popup. Listeners chain popups by passing a callback that
 * shows the next one, so it appears only after the previous popup has finished leaving. Awake
 * finds the shared controllers and Start caches the canvas rect, so a popup shown before Start
 * slides from a zero-sized rect.
 */
using System;
using Assets._Scripts.Control;
using Assets._Scripts.Data;
using Assets._Scripts.Level;
using Assets._Scripts.Util;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Assets._Scripts.Popup
{
	public class PopupController : MonoBehaviour
	{
		/// <summary>
		/// Direction a popup slides in from. HidePopup keeps moving the same way, so the popup
		/// leaves on the opposite side: UpDown enters from +height and exits toward -height. None
		/// shows and removes the popup with no tween.
		/// </summary>
		public enum AnimationType
		{
			None,
			UpDown,
			DownUp,
			LeftRight,
			RightLeft
		}

		/// <summary>
		/// Inspector-assigned prefabs, instantiated fresh on every show. Some checks compare an
		/// instance's name to a prefab name plus the "(Clone)" suffix that Unity gives instances.
		/// </summary>
		[SerializeField]
		private GameObject _popupFail;

		[SerializeField]
		private GameObject _popupFailIOS;

		[SerializeField]
		private GameObject _popupWin;

		[SerializeField]
		private GameObject _popupWinIOS;

		[SerializeField]
		private GameObject _popupPause;

		[SerializeField]
		private GameObject _popupRevive;

		[SerializeField]
		private GameObject _popupRate;

		[SerializeField]
		private GameObject _popupCrossPromo;

		[SerializeField]
		private GameObject _popupSettings;

		[SerializeField]
		private GameObject _popupSettingsSteam;

		[SerializeField]
		private GameObject _popupPurchaseCoins;

		[SerializeField]
		private GameObject _popupTutorialEnd;

		[SerializeField]
		private GameObject _popupTutorialHedgehogJump;

		[SerializeField]
		private GameObject _popupPremium;

		[SerializeField]
		private GameObject _popupNewIsland;

		[SerializeField]
		private GameObject _popupInfoNewIsland;

		/// <summary>
		/// Parent of every instantiated popup. Its RectTransform size sets the off-screen start and
		/// end positions.
		/// </summary>
		public Canvas CanvasObject;

		public GameObject LoadingPopup;

		/// <summary>
		/// The main popup. This field is not cleared on hide; it only compares equal to null,
		/// through Unity's overloaded equality, after the destroyed object is gone. So IsPopupShown
		/// stays true during the hide tween.
		/// </summary>
		private GameObject _currentPopup;

		/// <summary>
		/// The popup being animated out. It is held apart from _currentPopup so that a new popup
		/// can take _currentPopup while the old one finishes its tween.
		/// </summary>
		private GameObject _hidingPopup;

		private GameObject _secondaryPopup;

		private GameObject _hidingSecondaryPopup;

		private Rect _canvasRect;

		/// <summary>
		/// Set by ShowPopup before it calls HidePopup, so an outgoing popup leaves with the
		/// incoming popup's animation type.
		/// </summary>
		private AnimationType _currentType;

		/// <summary>
		/// Callback run once by RemoveCurrentPopup and then cleared.
		/// </summary>
		private UnityAction _hideAction;

		private UnityAction _hideSecondaryAction;

		private GameController _gameController;

		private UserData _userData;

		private EconomyController _economyController;

		private AnalyticsController _analyticsController;

		private GeneralController _controllers;

		/// <summary>
		/// Setter only. The listeners below dereference _gameController, so it must be set before
		/// those buttons can fire.
		/// </summary>
		public GameController GameController
		{
			set
			{
				_gameController = value;
			}
		}

		/// <summary>
		/// The object survives scene loads, so one instance serves both scenes. That is why
		/// listeners check the active scene name before acting.
		/// </summary>
		private void Awake()
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			_userData = UnityEngine.Object.FindObjectOfType<UserData>();
			_controllers = UnityEngine.Object.FindObjectOfType<GeneralController>();
			_economyController = UnityEngine.Object.FindObjectOfType<EconomyController>();
			_analyticsController = UnityEngine.Object.FindObjectOfType<AnalyticsController>();
		}

		private void Start()
		{
			_canvasRect = CanvasObject.GetComponent<RectTransform>().rect;
		}

		/// <summary>
		/// Both ids are read from UserData on every call, so they follow the latest played level.
		/// </summary>
		private int PackId()
		{
			return _userData.LastPlayedPackId;
		}

		private int LevelId()
		{
			return _userData.GetLastPlayedLevelId(PackId());
		}

		public void ShowLoadingPopup()
		{
			ShowPopup(LoadingPopup, AnimationType.None);
		}

		/// <summary>
		/// Resets position and scale after parenting so the prefab's own offsets are ignored. It
		/// then offsets the popup by one canvas size and tweens it back to the centre in 0.1 s.
		/// With a 1920-high canvas, UpDown starts at y=1920 and ends at y=0.
		/// </summary>
		public GameObject ShowPopup(GameObject gObject, AnimationType type)
		{
			_currentType = type;
			if (_currentPopup != null)
			{
				HidePopup();
			}
			_currentPopup = UnityEngine.Object.Instantiate(gObject);
			// The false argument keeps local values instead of world ones, so the anchoredPosition
			// and localScale that follow apply in canvas space.
			_currentPopup.transform.SetParent(CanvasObject.transform, false);
			_currentPopup.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
			_currentPopup.transform.localScale = new Vector3(1f, 1f, 1f);
			switch (type)
			{
			case AnimationType.UpDown:
				_currentPopup.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, _canvasRect.height);
				_currentPopup.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.1f).SetEase(Ease.OutSine);
				break;
			case AnimationType.DownUp:
				_currentPopup.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -_canvasRect.height);
				_currentPopup.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.1f).SetEase(Ease.OutSine);
				break;
			case AnimationType.LeftRight:
				_currentPopup.GetComponent<RectTransform>().anchoredPosition = new Vector2(-_canvasRect.width, 0f);
				_currentPopup.GetComponent<RectTransform>().DOAnchorPosX(0f, 0.1f).SetEase(Ease.OutSine);
				break;
			case AnimationType.RightLeft:
				_currentPopup.GetComponent<RectTransform>().anchoredPosition = new Vector2(_canvasRect.width, 0f);
				_currentPopup.GetComponent<RectTransform>().DOAnchorPosX(0f, 0.1f).SetEase(Ease.OutSine);
				break;
			case AnimationType.None:
				break;
			default:
				// Reached only for a value outside the enum, such as a cast integer.
				throw new ArgumentOutOfRangeException();
			}
			return _currentPopup;
		}

		/// <summary>
		/// Always slides in from the top, independent of _currentType, and does not replace the
		/// main popup.
		/// </summary>
		public GameObject ShowSecondaryPopup(GameObject gObject)
		{
			if (_secondaryPopup != null)
			{
				HidePopup();
			}
			_secondaryPopup = UnityEngine.Object.Instantiate(gObject);
			_secondaryPopup.transform.SetParent(CanvasObject.transform, false);
			_secondaryPopup.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
			_secondaryPopup.transform.localScale = new Vector3(1f, 1f, 1f);
			_secondaryPopup.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, _canvasRect.height);
			_secondaryPopup.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.1f).SetEase(Ease.OutSine);
			return _secondaryPopup;
		}

		/// <summary>
		/// Always slides the secondary popup down off-screen, then RemoveSecondaryPopup destroys
		/// it. It does nothing when no secondary popup is held.
		/// </summary>
		public void HideSecondaryPopup(UnityAction action = null)
		{
			if (_secondaryPopup != null)
			{
				_hidingSecondaryPopup = _secondaryPopup;
				_hideSecondaryAction = action;
				_hidingSecondaryPopup.GetComponent<RectTransform>().DOAnchorPosY(-_canvasRect.height, 0.1f).SetEase(Ease.InSine)
					.OnComplete(RemoveSecondaryPopup);
			}
		}

		public void HideLoadingPopup()
		{
			// Instances carry the prefab name plus "(Clone)": a prefab named "Loading" gives
			// "Loading(Clone)". Only the loading popup is hidden; any other main popup is left
			// showing.
			if (_currentPopup != null && _currentPopup.name.Equals(LoadingPopup.name + "(Clone)"))
			{
				HidePopup();
			}
		}

		/// <summary>
		/// Reverses the entry tween: a popup that entered from +height leaves toward -height. The
		/// callback runs only after the popup has left. Nothing happens, and the callback is
		/// dropped, when no main popup is held.
		/// </summary>
		public void HidePopup(UnityAction action = null)
		{
			if (_currentPopup != null)
			{
				_hidingPopup = _currentPopup;
				_hideAction = action;
				switch (_currentType)
				{
				case AnimationType.UpDown:
					_hidingPopup.GetComponent<RectTransform>().DOAnchorPosY(-_canvasRect.height, 0.1f).SetEase(Ease.InSine)
						.OnComplete(RemoveCurrentPopup);
					break;
				case AnimationType.DownUp:
					_hidingPopup.GetComponent<RectTransform>().DOAnchorPosY(_canvasRect.height, 0.1f).SetEase(Ease.InSine)
						.OnComplete(RemoveCurrentPopup);
					break;
				case AnimationType.LeftRight:
					_hidingPopup.GetComponent<RectTransform>().DOAnchorPosX(_canvasRect.width, 0.1f).SetEase(Ease.InSine)
						.OnComplete(RemoveCurrentPopup);
					break;
				case AnimationType.RightLeft:
					_hidingPopup.GetComponent<RectTransform>().DOAnchorPosX(-_canvasRect.width, 0.1f).SetEase(Ease.InSine)
						.OnComplete(RemoveCurrentPopup);
					break;
				// With no tween, removal and the callback happen before HidePopup returns. Inside
				// ShowPopup this means the callback runs before the new popup is created.
				case AnimationType.None:
					RemoveCurrentPopup();
					break;
				default:
					throw new ArgumentOutOfRangeException();
				}
				// Every main-popup hide also hides the secondary popup, with no callback.
				HideSecondaryPopup();
			}
		}

		public void RemoveSecondaryPopup()
		{
			if (_hideSecondaryAction != null)
			{
				_hideSecondaryAction();
			}
			UnityEngine.Object.Destroy(_hidingSecondaryPopup);
			_hideSecondaryAction = null;
		}

		/// <summary>
		/// The callback runs before Destroy. A callback that shows the next popup creates it while
		/// the old instance still exists. Destroy targets _hidingPopup, so the new _currentPopup
		/// survives.
		/// </summary>
		public void RemoveCurrentPopup()
		{
			if (_hideAction != null)
			{
				_hideAction();
			}
			UnityEngine.Object.Destroy(_hidingPopup);
			// Cleared so a later removal does not run this callback again.
			_hideAction = null;
		}

		public bool IsPopupShown()
		{
			return null != _currentPopup;
		}

		public bool IsSecondaryPopupShown()
		{
			return null != _secondaryPopup;
		}

		public bool IsShownPopupRevive()
		{
			// Matches by clone name, the same way as HideLoadingPopup.
			return IsPopupShown() && _currentPopup.name.Equals(_popupRevive.name + "(Clone)");
		}

		public bool IsShownPopupNewIsland()
		{
			return IsPopupShown() && _currentPopup.name.Equals(_popupNewIsland.name + "(Clone)");
		}

		public GameObject CurrentPopup()
		{
			return _currentPopup;
		}

		public void ShowPopupLevelFailed(int distance, int attemptCount)
		{
			PopupLevelFailController component = ShowPopup(_popupFail, AnimationType.UpDown).GetComponent<PopupLevelFailController>();
			component.SetData(distance, attemptCount);
			component.CloseButtonPressedAction = PopupLevelFailedButtonClosePressedListener;
			component.RestartButtonPressedAction = PopupLevelFailedButtonRestartPressedListener;
		}

		private void PopupLevelFailedButtonClosePressedListener()
		{
			_gameController.LoadIntroScene();
		}

		private void PopupLevelFailedButtonRestartPressedListener()
		{
			_gameController.RestartLevel();
		}

		public void ShowPopupLevelWin(int levelAttemptCount)
		{
			PopupLevelCompleteController component = ShowPopup(_popupWin, AnimationType.None).GetComponent<PopupLevelCompleteController>();
			component.SetData(levelAttemptCount);
			component.CloseButtonPressedAction = PopupLevelWinButtonClosePressedListener;
			component.NextLevelButtonPressedAction = PopupLevelWinButtonNextPressedListener;
		}

		/// <summary>
		/// Acts only in GameScene with a GameController set. When a premium version is offered, the
		/// user lacks it, the level is not the pack's last, and the next level cannot be unlocked,
		/// GoToLockedLevel is set before loading the intro. Example: finishing level 3 with level 4
		/// locked sets the flag.
		/// </summary>
		private void PopupLevelWinButtonClosePressedListener()
		{
			if ("GameScene".Equals(SceneManager.GetActiveScene().name) && null != _gameController)
			{
				if (_controllers.Application.IsPremiumVersionAvailable() && !_userData.IsPremiumVersion && !_userData.IsLastLevel(PackId(), LevelId()) && !_userData.IsCanUnlockLevel(PackId(), LevelId() + 1))
				{
					_controllers.Application.GoToLockedLevel = true;
				}
				_gameController.LoadIntroScene();
			}
		}

		private void PopupLevelWinButtonNextPressedListener()
		{
			if ("GameScene".Equals(SceneManager.GetActiveScene().name) && null != _gameController)
			{
				_gameController.LoadNextScene();
			}
		}

		public void ShowPopupRevive(int remainPercent)
		{
			PopupReviveController component = ShowPopup(_popupRevive, AnimationType.UpDown).GetComponent<PopupReviveController>();
			component.SetData(remainPercent);
			component.TimeOverAction = PopupReviveTimeOverListiner;
			component.ButtonWatchVideoPressedAction = PopupReviveButtonContinuePressedListiner;
			component.CloseButtonPressedAction = PopupReviveButtonClosePressedListiner;
			component.ButtonCoinsPressedAction = PopupReviveButtonCoinsPressedListiner;
			component.ButtonFreeRevivePressedAction = PopupReviveButtonFreeRevivePressedListiner;
		}

		/// <summary>
		/// Listeners are detached first so a button press during the hide tween cannot start a
		/// second flow. After the hide, an analytics event is sent, then either the cross-promo
		/// popup or the failed popup is shown.
		/// </summary>
		private void PopupReviveTimeOverListiner()
		{
			RemoveRevivePopupButtonsListeners();
			HidePopup(delegate
			{
				_analyticsController.SendTimeOutReviveEvent(PackId(), LevelId());
				if (IsCrossPromoPopupCanShown())
				{
					ShowPopupCrossPromo();
				}
				else
				{
					_gameController.ShowPopupLevelFailed();
				}
			});
		}

		private void PopupReviveButtonContinuePressedListiner()
		{
			Debug.Log("====>PopupController.PopupReviveButtonContinuePressedListiner");
			_gameController.ShowHeyzapRewardVideo();
		}

		private void PopupReviveButtonClosePressedListiner()
		{
			RemoveRevivePopupButtonsListeners();
			HidePopup(delegate
			{
				_analyticsController.SendCloseReviveEvent(PackId(), LevelId());
				if (IsCrossPromoPopupCanShown())
				{
					ShowPopupCrossPromo();
				}
				else
				{
					_gameController.ShowPopupLevelFailed();
				}
			});
		}

		/// <summary>
		/// After the hide, enough coins spends them and resumes play. Otherwise the purchase-coins
		/// popup opens, and its close button returns to the revive popup.
		/// </summary>
		private void PopupReviveButtonCoinsPressedListiner()
		{
			RemoveRevivePopupButtonsListeners();
			HidePopup(delegate
			{
				if (_economyController.CanCantinueWithCoins())
				{
					_economyController.ContinueGameWithUseCoins();
					_gameController.ContinuePlaying();
				}
				else
				{
					ShowPopupPurchaseCoins();
				}
			});
		}

		/// <summary>
		/// Calls a static Java method through Unity's Android bridge. The string names this
		/// GameObject, the method EvlalioButtonFree, and the tag that method checks. If the call
		/// throws, the exception is swallowed and nothing else happens.
		/// </summary>
		private void PopupReviveButtonFreeRevivePressedListiner()
		{
			Debug.Log("====>PopupController.PopupReviveButtonFreeRevivePressedListiner");
			try
			{
				new AndroidJavaClass("com.kdivs.KdTool").CallStatic("showKds", "video", 5, base.name+",EvlalioButtonFree,buttonfree");
			}
			catch
			{
			}
		}

		private void RemoveRevivePopupButtonsListeners()
		{
			// Uses the first PopupReviveController found in the scene. Removing a method group
			// with -= drops that delegate only if it is subscribed.
			PopupReviveController popupReviveController = UnityEngine.Object.FindObjectOfType<PopupReviveController>();
			if (null != popupReviveController)
			{
				popupReviveController.TimeOverAction -= PopupReviveTimeOverListiner;
				popupReviveController.ButtonWatchVideoPressedAction -= PopupReviveButtonContinuePressedListiner;
				popupReviveController.CloseButtonPressedAction -= PopupReviveButtonClosePressedListiner;
				popupReviveController.ButtonCoinsPressedAction -= PopupReviveButtonCoinsPressedListiner;
			}
		}

		/// <summary>
		/// Always returns false. The LevelId result is discarded.
		/// </summary>
		public bool IsRatePopupCanShown()
		{
			LevelId();
			return false;
		}

		public void ShowPopupRate()
		{
			PopupRateController component = ShowPopup(_popupRate, AnimationType.UpDown).GetComponent<PopupRateController>();
			component.ButtonLaterPressedAction = PopupRateButtonLaterPressedListener;
			component.ButtonSurePressedAction = PopupRateButtonSurePressedListener;
		}

		/// <summary>
		/// Opens the store page, records that the rate popup was shown, then moves on to the win
		/// popup.
		/// </summary>
		private void PopupRateButtonSurePressedListener()
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.brirelia.parallyzed");
			_userData.IsRatePopupShown = true;
			_gameController.ShowPopupWin();
		}

		private void PopupRateButtonLaterPressedListener()
		{
			_gameController.ShowPopupWin();
		}

		public bool IsCrossPromoPopupCanShown()
		{
			bool result = false;
			// True only when the promo has not been shown, the last played level id is above 1,
			// and DieCount is exactly 20, 40, 60 or 100. A DieCount of 21 gives false.
			if (!_userData.IsRoofbotCrossPromoPopupShown && 1 < LevelId() && (_userData.DieCount == 20 || _userData.DieCount == 40 || _userData.DieCount == 60 || _userData.DieCount == 100))
			{
				result = true;
			}
			return result;
		}

		public void ShowPopupCrossPromo()
		{
			Debug.Log("====>PopupController.ShowPopupCrossPromo");
			// Tries a native Android call; any failure is only logged. The popup below is shown
			// either way.
			try
			{
				new AndroidJavaClass("com.ralvelio.MotoHillBikeRacing.AddMoreGame").CallStatic("JumpLeisureSubject");
			}
			catch
			{
				Debug.Log("====> MenuController.Start===没找到GetUserInfoRemove");
			}
			PopupCrossPromoController component = ShowPopup(_popupCrossPromo, AnimationType.UpDown).GetComponent<PopupCrossPromoController>();
			component.ButtonClosePressedAction = PopupCrossPromoButtonClosePressedListener;
			component.ButtonPlayPressedAction = PopupCrossPromoButtonPlayPressedListener;
		}

		private void PopupCrossPromoButtonClosePressedListener()
		{
			// Returns to the failed popup only in GameScene. Elsewhere, closing just hides the
			// promo.
			if ("GameScene".Equals(SceneManager.GetActiveScene().name))
			{
				_gameController.ShowPopupLevelFailed();
			}
		}

		private void PopupCrossPromoButtonPlayPressedListener()
		{
			Debug.Log("====>PopupController.PopupCrossPromoButtonPlayPressedListener");
		}

		public void ShowPopupPause()
		{
			PopupPauseController component = ShowPopup(_popupPause, AnimationType.UpDown).GetComponent<PopupPauseController>();
			component.ButtonResumePressedAction = PopupPauseButtonResumePressedListener;
			component.ButtonRestartPressedAction = PopupPauseButtonRestartPressedListener;
			component.ButtonQuitPressedAction = PopupPauseButtonQuitPressedListener;
		}

		private void PopupPauseButtonResumePressedListener()
		{
			_gameController.UnPauseGame();
		}

		private void PopupPauseButtonRestartPressedListener()
		{
			_gameController.RestartLevel();
		}

		private void PopupPauseButtonQuitPressedListener()
		{
			// Quitting from pause counts as a death on the current level before the intro loads.
			_userData.IncrementLevelDieCount(PackId(), LevelId());
			_gameController.LoadIntroScene();
		}

		public void ShowPopupTutorial()
		{
			PopupTutorialController component = ShowPopup(GetTutorialPopup(), AnimationType.UpDown).GetComponent<PopupTutorialController>();
			component.CloseButtonPressedAction = TutorialPopupButtonClosePressedListener;
		}

		/// <summary>
		/// Takes the prefab from the scene's TutorialController, so one must be present when the
		/// tutorial popup is requested.
		/// </summary>
		private GameObject GetTutorialPopup()
		{
			TutorialController tutorialController = UnityEngine.Object.FindObjectOfType<TutorialController>();
			return tutorialController.GetPopup();
		}

		private void TutorialPopupButtonClosePressedListener()
		{
			_gameController.ContinueTutorial();
		}

		public void ShowPopupTutorialEnd()
		{
			PopupEndTutorialController component = ShowPopup(_popupTutorialEnd, AnimationType.UpDown).GetComponent<PopupEndTutorialController>();
			component.CloseButtonPressedAction = PopupTutorialEndButtonClosePressedListener;
		}

		private void PopupTutorialEndButtonClosePressedListener()
		{
			_gameController.ContinuePlayingAfterTutorialPopupEndClose();
		}

		public void ShowPopupSettings()
		{
			PopupSettingsController component = ShowPopup(_popupSettings, AnimationType.UpDown).GetComponent<PopupSettingsController>();
			component.ButtonClosePressedAction = PopupSettingsButtonClosePressedListener;
		}

		private void PopupSettingsButtonClosePressedListener()
		{
		}

		public void ShowPopupSettingsSteam()
		{
			PopupSettingsSteamController component = ShowPopup(_popupSettingsSteam, AnimationType.UpDown).GetComponent<PopupSettingsSteamController>();
			component.ActionButtonClosePressed = PopupSettingsSteamButtonClosePressedListener;
		}

		private void PopupSettingsSteamButtonClosePressedListener()
		{
		}

		public void ShowPopupPurchaseCoins()
		{
			PopupPurchaseCoinsController component = ShowPopup(_popupPurchaseCoins, AnimationType.UpDown).GetComponent<PopupPurchaseCoinsController>();
			component.ButtonClosePressedAction = PopupPurchaseCoinsButtonClosePressedListener;
			component.ButtonCoinsPack1PressedAction = PopupPurchaseCoinsButtonCoinsPack1PressedListener;
			component.ButtonCoinsPack2PressedAction = PopupPurchaseCoinsButtonCoinsPack2PressedListener;
			component.ButtonCoinsPack3PressedAction = PopupPurchaseCoinsButtonCoinsPack3PressedListener;
		}

		private void PopupPurchaseCoinsButtonClosePressedListener()
		{
			// In GameScene, closing the shop goes back to the revive popup.
			if ("GameScene".Equals(SceneManager.GetActiveScene().name))
			{
				_gameController.ShowPopupRevive();
			}
		}

		private void PopupPurchaseCoinsButtonCoinsPack1PressedListener()
		{
			_controllers.InAppPurchase.PurchaseCoinsPack1();
		}

		private void PopupPurchaseCoinsButtonCoinsPack2PressedListener()
		{
			_controllers.InAppPurchase.PurchaseCoinsPack2();
		}

		private void PopupPurchaseCoinsButtonCoinsPack3PressedListener()
		{
			_controllers.InAppPurchase.PurchaseCoinsPack3();
		}

		public bool IsPopupTutorialHedgehogJumpCanBeShown()
		{
			bool result = false;
			// True while the last played level id is below 5 and the popup has been shown fewer
			// than 5 times. ShowPopupTutorialHedgehogJump raises the count, so after five showings
			// (counts 0 to 4) it stays false.
			if (5 > LevelId() && 5 > _userData.PopupTutorialHedgehogShownCount)
			{
				result = true;
			}
			return result;
		}

		public void ShowPopupTutorialHedgehogJump()
		{
			_userData.PopupTutorialHedgehogShownCount++;
			PopupTutorialHedgehogJump component = ShowPopup(_popupTutorialHedgehogJump, AnimationType.UpDown).GetComponent<PopupTutorialHedgehogJump>();
			component.ButtonOkPressedAction = PopupTutorialHedgehogJumpButtonOkPressedListener;
		}

		private void PopupTutorialHedgehogJumpButtonOkPressedListener()
		{
			_gameController.ShowPopupLevelFailed();
		}

		/// <summary>
		/// Shown as the secondary popup, on top of any main popup, which stays in place.
		/// </summary>
		public void ShowPopupPremium()
		{
			PopupPremiumController component = ShowSecondaryPopup(_popupPremium).GetComponent<PopupPremiumController>();
			component.ActionButtonClosePressed = PopupPremiumButtonClosePressedActionListener;
			component.ActionButtonBuyPressed = PopupPremiumButtonBuyPressedActionListener;
		}

		private void PopupPremiumButtonClosePressedActionListener()
		{
			HideSecondaryPopup();
		}

		/// <summary>
		/// Asks the native side to call back into EvlalioPurchaseProduct with the "zjzbuy" tag. If
		/// the call throws, that method is called directly, so the purchase still starts.
		/// </summary>
		private void PopupPremiumButtonBuyPressedActionListener()
		{
			Debug.Log("====>PopupController.PopupPremiumButtonBuyPressedActionListener");
			try
			{
				new AndroidJavaClass("com.kdivs.KdTool").CallStatic("showKds", "video", 4, base.name + ",EvlalioPurchaseProduct,zjzbuy");
			}
			catch
			{
				EvlalioPurchaseProduct("zjzbuy");
			}
		}

		public void ShowPopupNewIsland()
		{
			PopupNewIslandController component = ShowPopup(_popupNewIsland, AnimationType.UpDown).GetComponent<PopupNewIslandController>();
			component.ButtonPlayPressedAction = PopupNewIslandButtonPlayPressedListener;
		}

		private void PopupNewIslandButtonPlayPressedListener()
		{
			// Loads pack 1 only when the intro scene is active and an IntroController is found.
			if ("IntroScene".Equals(SceneManager.GetActiveScene().name))
			{
				IntroController introController = UnityEngine.Object.FindObjectOfType<IntroController>();
				if (null != introController)
				{
					introController.LoadPack(1);
				}
			}
		}

		public void ShowPopupInfoNewIsland()
		{
			ShowPopup(_popupInfoNewIsland, AnimationType.UpDown);
		}

		/// <summary>
		/// Only the "zjzbuy" tag starts the premium purchase; any other string is ignored.
		/// </summary>
		public void EvlalioPurchaseProduct(string re)
		{
			if (re.Equals("zjzbuy"))
			{
				_controllers.InAppPurchase.PurchasePremiumVersionProduct();
			}
		}

		/// <summary>
		/// On the "buttonfree" tag, detaches the revive listeners, hides the revive popup, and
		/// resumes play after the hide finishes.
		/// </summary>
		public void EvlalioButtonFree(string re)
		{
			if (re.Equals("buttonfree"))
			{
				RemoveRevivePopupButtonsListeners();
				HidePopup(delegate
				{
					_gameController.ContinuePlaying();
				});
			}
		}
	}
}
