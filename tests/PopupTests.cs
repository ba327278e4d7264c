/*
 * Drives each popup's flows through its button listeners and checks the result by the shown
 * popup's name and label texts, the active scene name, user data and log lines. xUnit makes a new
 * instance for every test, so the GameScene constructor rebuilds the scene each time before the
 * console is redirected into _console. Press calls one listener on the current popup's controller
 * and then plays 0.2, the time the slide test shows a popup needs to move in or out. Several tests
 * first set Distance, DieCount or the last played level to choose which popup appears.
 */
using System;
using System.IO;
using Assets._Scripts.Popup;
using Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PopupTests : GameScene
{
	private readonly StringWriter _console = new StringWriter();

	public PopupTests()
	{
		// The base constructor has already built and played the scene, so only output after this
		// point lands in _console.
		Console.SetOut(_console);
	}

	private void Press<T>(Action<T> listener) where T : Component
	{
		// If the current popup has no component T, GetComponent gives null and the listener
		// receives that null.
		listener(PopupController.CurrentPopup().GetComponent<T>());
		Engine.Play(0.2f);
	}

	private void AssertShown(string shown)
	{
		Assert.Equal(shown, Shown());
	}

	private void AssertScene(string name)
	{
		Assert.Equal(name, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ShowPopupSlidesInFromItsSideAndHidePopupSlidesOut()
	{
		RectTransform rect = PopupController.ShowPopup(PopupController.LoadingPopup, PopupController.AnimationType.LeftRight).GetComponent<RectTransform>();
		// The popup starts one canvas width, 1080, to the left and reaches 0 after 0.2.
		Assert.Equal(-1080f, rect.anchoredPosition.x);
		Engine.Play(0.2f);
		Assert.Equal(0f, rect.anchoredPosition.x);
		int hidden = 0;
		// The counter checks that HidePopup calls its callback exactly once, after the popup has
		// slid out to +1080.
		PopupController.HidePopup(() => hidden++);
		Engine.Play(0.2f);
		Assert.Equal(1080f, rect.anchoredPosition.x);
		Assert.Equal(1, hidden);
		AssertShown("no popup");
	}

	[Fact]
	public void HideLoadingPopupRemovesOnlyTheLoadingPopup()
	{
		PopupController.ShowLoadingPopup();
		Assert.True(PopupController.IsPopupShown());
		// No play step is needed here: the loading popup is gone at once.
		PopupController.HideLoadingPopup();
		AssertShown("no popup");
		PopupController.ShowPopupSettings();
		// With another popup current, HideLoadingPopup leaves that popup in place.
		PopupController.HideLoadingPopup();
		Engine.Play(0.2f);
		AssertShown("PopupSettings(Clone) ");
	}

	[Fact]
	public void LevelFailedShowsDistanceAndAttemptsAndRestartsOrCloses()
	{
		GameController.Distance = 40;
		GameController.ShowPopupLevelFailed();
		// The labels hold the distance, 40 shown as "40%", and the attempt count, 1.
		AssertShown("PopupLevelFail(Clone) 40% 1");
		Press<PopupLevelFailController>(p => p.CloseButtonPressedListener());
		AssertScene("IntroScene");
		GameController.ShowPopupLevelFailed();
		Press<PopupLevelFailController>(p => p.RestartButtonPressedListener());
		AssertScene("GameScene");
	}

	[Fact]
	public void LevelWonMovesOnOrClosesToALockedLevel()
	{
		GameController.ShowPopupWin();
		Press<PopupLevelCompleteController>(p => p.NextLevelButtonPressedListener());
		// Next level from level 1 stores 2 as pack 0's last played level.
		Assert.Equal(2, UserData.GetLastPlayedLevelId(0));
		// Level 10 is pack 0's last level that can be unlocked without premium, so closing after a
		// win there sets GoToLockedLevel.
		UserData.SetLastPlayedLevelId(0, 10);
		GameController.ShowPopupWin();
		Press<PopupLevelCompleteController>(p => p.CloseButtonPressedListener());
		Assert.True(Controllers.Application.GoToLockedLevel);
		AssertScene("IntroScene");
	}

	[Fact]
	public void ReviveShowsLevelFailedOrContinuesWithCoinsOrVideo()
	{
		GameController.Distance = 30;
		GameController.ShowPopupRevive();
		// Revive shows what is left of the level: 100 - 30 = 70%.
		AssertShown("PopupRevive(Clone) 70%");
		// Six seconds with no press lets the offer time out, which logs the analytics event and
		// falls through to level failed.
		Engine.Play(6f);
		Assert.Contains("revive_time_out pack=0 level=1", _console.ToString());
		AssertShown("PopupLevelFail(Clone) 30% 1");
		GameController.ShowPopupRevive();
		Press<PopupReviveController>(p => p.CloseButtonPressedListener());
		Assert.Contains("revive_close pack=0 level=1", _console.ToString());
		// Closing revive counts a second attempt, so the label now reads 2.
		AssertShown("PopupLevelFail(Clone) 30% 2");
		GameController.ShowPopupRevive();
		Press<PopupReviveController>(p => p.ButtonCoinsPressedListener());
		// With 0 coins the coin button opens the shop instead of reviving.
		AssertShown("PopupPurchaseCoins(Clone) ");
		UserData.Coins = 150;
		GameController.ShowPopupRevive();
		Press<PopupReviveController>(p => p.ButtonCoinsPressedListener());
		// A coin revive costs 100: 150 - 100 = 50.
		Assert.Equal(50, UserData.Coins);
		Assert.True(GameController.IsPlaying);
		GameController.ShowPopupRevive();
		Press<PopupReviveController>(p => p.ButtonWatchVideoPressedListener());
		Assert.True(GameController.IsPlaying);
		GameController.ShowPopupRevive();
		Press<PopupReviveController>(p => p.ButtonFreeRevivePressedListener());
		Assert.True(GameController.IsPlaying);
	}

	[Fact]
	public void RateSureOpensTheStoreAndLaterShowsTheWin()
	{
		PopupController.ShowPopupRate();
		Press<PopupRateController>(p => p.ButtonSurePressedListener());
		// The check looks for the OpenURL log line for the store page.
		Assert.Contains("OpenURL https://play.google.com/", _console.ToString());
		Assert.True(UserData.IsRatePopupShown);
		AssertShown("PopupLevelComplete(Clone) 1");
		PopupController.ShowPopupRate();
		Press<PopupRateController>(p => p.ButtonLaterPressedListener());
		// Later skips the store but still ends on the level complete popup.
		AssertShown("PopupLevelComplete(Clone) 1");
	}

	[Fact]
	public void CrossPromoShowsAtTheTwentiethDeathAndClosesToLevelFailed()
	{
		UserData.SetLastPlayedLevelId(0, 2);
		// Twenty deaths with level 2 last played is a count at which cross promo may show, so
		// closing revive shows it before level failed.
		UserData.DieCount = 20;
		GameController.ShowPopupRevive();
		Press<PopupReviveController>(p => p.CloseButtonPressedListener());
		AssertShown("PopupCrossPromo(Clone) ");
		// Escape closes the cross promo, which then passes on to level failed.
		Engine.PressKey(KeyCode.Escape);
		Engine.Play(0.2f);
		AssertShown("PopupLevelFail(Clone) 0% 1");
	}

	[Fact]
	public void PauseResumesRestartsAndQuitsWithADeath()
	{
		// IsPlaying is cleared first so that Resume's effect can be seen.
		GameController.IsPlaying = false;
		PopupController.ShowPopupPause();
		Press<PopupPauseController>(p => p.ButtonResumePressedListener());
		Assert.True(GameController.IsPlaying);
		PopupController.ShowPopupPause();
		Press<PopupPauseController>(p => p.ButtonRestartPressedListener());
		// Restart is checked by its LoadScene log line, because the active scene is already
		// GameScene.
		Assert.Contains("LoadScene GameScene", _console.ToString());
		PopupController.ShowPopupPause();
		Press<PopupPauseController>(p => p.ButtonQuitPressedListener());
		// Quitting from pause counts as one death.
		Assert.Equal(1, UserData.DieCount);
		AssertScene("IntroScene");
	}

	[Fact]
	public void TutorialPopupsContinueTheGame()
	{
		GameController.IsPlaying = false;
		PopupController.ShowPopupTutorial();
		Press<PopupTutorialController>(p => p.CloseButtonPressedListener());
		Assert.True(GameController.IsPlaying);
		GameController.IsPlaying = false;
		PopupController.ShowPopupTutorialEnd();
		Engine.Play(0.02f);
		// One short step after the end-of-tutorial popup is shown, its button is the EventSystem's
		// selected object.
		Assert.Equal(PopupController.CurrentPopup().GetComponentInChildren<Button>().gameObject, EventSystem.current.currentSelectedGameObject);
		Press<PopupEndTutorialController>(p => p.CloseButtonPressedListener());
		Assert.True(GameController.IsPlaying);
	}

	[Fact]
	public void SettingsPopupsClose()
	{
		PopupController.ShowPopupSettings();
		Press<PopupSettingsController>(p => p.ButtonClosePressedListener());
		AssertShown("no popup");
		PopupController.ShowPopupSettingsSteam();
		Press<PopupSettingsSteamController>(p => p.ButtonClosePressedListener());
		AssertShown("no popup");
	}

	[Fact]
	public void CoinShopAddsCoinsOnlyWhenPaidAndClosesToRevive()
	{
		PopupController.ShowPopupPurchaseCoins();
		Press<PopupPurchaseCoinsController>(p => p.ButtonCoinsPack1PressedListener());
		// Pack 1 bought while the store answers unpaid adds nothing.
		Assert.Equal(0, UserData.Coins);
		Store.Paid = true;
		Press<PopupPurchaseCoinsController>(p => p.ButtonCoinsPack2PressedListener());
		// Pack 2, once paid, takes the coins from 0 to 300.
		Assert.Equal(300, UserData.Coins);
		Press<PopupPurchaseCoinsController>(p => p.ButtonClosePressedListener());
		// Closing the shop returns to the revive offer.
		Assert.True(PopupController.IsShownPopupRevive());
	}

	[Fact]
	public void HedgehogJumpOkShowsLevelFailed()
	{
		PopupController.ShowPopupTutorialHedgehogJump();
		Press<PopupTutorialHedgehogJump>(p => p.ButtonOkPressedListener());
		AssertShown("PopupLevelFail(Clone) 0% 1");
	}

	[Fact]
	public void PremiumShowsOverThePopupClosesAloneAndIsBoughtOnlyWhenPaid()
	{
		PopupController.ShowPopupSettings();
		PopupController.ShowPopupPremium();
		// The premium controller is found by type and its listeners are called directly, with no
		// play step until the close.
		PopupPremiumController premium = UnityEngine.Object.FindObjectOfType<PopupPremiumController>();
		premium.ButtonBuyPressedListener();
		Assert.False(UserData.IsPremiumVersion);
		Store.Paid = true;
		premium.ButtonBuyPressedListener();
		Assert.True(UserData.IsPremiumVersion);
		premium.ButtonClosePressedListener();
		Engine.Play(0.2f);
		// Closing premium leaves no secondary popup, and the settings popup underneath is still
		// shown.
		Assert.False(PopupController.IsSecondaryPopupShown());
		AssertShown("PopupSettings(Clone) ");
	}

	[Fact]
	public void NewIslandPlayLoadsPackOneAndInfoShows()
	{
		// The new island popup is shown from the intro scene.
		SceneManager.LoadScene("IntroScene");
		PopupController.ShowPopupNewIsland();
		Assert.True(PopupController.IsShownPopupNewIsland());
		Press<PopupNewIslandController>(p => p.ButtonPlayPressedListener());
		// Play picks pack 1 and loads the game scene.
		Assert.Equal(1, UserData.LastPlayedPackId);
		AssertScene("GameScene");
		PopupController.ShowPopupInfoNewIsland();
		AssertShown("PopupNewIslandInfo(Clone) ");
	}

	[Fact]
	public void LastAndUnlockableLevels()
	{
		// Level 30 is pack 0's last level; 29 is not.
		Assert.True(UserData.IsLastLevel(0, 30));
		Assert.False(UserData.IsLastLevel(0, 29));
		// Without premium, pack 0 unlocks levels up to 10; premium also opens 11.
		Assert.True(UserData.IsCanUnlockLevel(0, 10));
		Assert.False(UserData.IsCanUnlockLevel(0, 11));
		UserData.IsPremiumVersion = true;
		Assert.True(UserData.IsCanUnlockLevel(0, 11));
	}

	[Fact]
	public void CrossPromoShowsAtItsDieCountsPastTheFirstLevel()
	{
		UserData.DieCount = 20;
		// Before the last played level is set to 2, a count of 20 is not enough; at level 2 it is,
		// and 21 is not a showing count.
		Assert.False(PopupController.IsCrossPromoPopupCanShown());
		UserData.SetLastPlayedLevelId(0, 2);
		Assert.True(PopupController.IsCrossPromoPopupCanShown());
		UserData.DieCount = 21;
		Assert.False(PopupController.IsCrossPromoPopupCanShown());
		UserData.DieCount = 100;
		UserData.IsRoofbotCrossPromoPopupShown = true;
		// Once the cross promo is recorded as shown, it stays hidden even at 100 deaths.
		Assert.False(PopupController.IsCrossPromoPopupCanShown());
	}

	[Fact]
	public void HedgehogJumpTutorialShowsFiveTimesOnTheFirstLevels()
	{
		UserData.SetLastPlayedLevelId(0, 4);
		UserData.PopupTutorialHedgehogShownCount = 4;
		// At level 4 the tutorial may show while its count is under 5; at level 5 it may not, even
		// with a count of 0.
		Assert.True(PopupController.IsPopupTutorialHedgehogJumpCanBeShown());
		UserData.PopupTutorialHedgehogShownCount = 5;
		Assert.False(PopupController.IsPopupTutorialHedgehogJumpCanBeShown());
		UserData.PopupTutorialHedgehogShownCount = 0;
		UserData.SetLastPlayedLevelId(0, 5);
		Assert.False(PopupController.IsPopupTutorialHedgehogJumpCanBeShown());
	}
}
