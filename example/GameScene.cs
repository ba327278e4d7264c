/*
 * Builds the game scene's objects by hand, as a loaded scene would hold them, and plays a short
 * revive path. The constructor wires up the controllers, a 1080 by 1920 canvas and a popup
 * controller, and Set fills that controller's private popup fields by reflection. Popup gives each
 * placeholder popup its controller and a child component for every serialized component field, so
 * its labels and buttons exist. Shown reads the current popup back as its name and label texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets._Scripts.Control;
using Assets._Scripts.Data;
using Assets._Scripts.Level;
using Assets._Scripts.Popup;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	// The host's part: builds the game scene as Unity would load it, and plays one short path.
	public class GameScene
	{
		public UserData UserData;

		public GeneralController Controllers;

		public PopupController PopupController;

		public GameController GameController;

		public GameScene()
		{
			// Reset runs before any object exists, so every construction, including each test's,
			// starts from a reset engine.
			Engine.Reset();
			SceneManager.LoadScene("GameScene");
			GameObject controllers = new GameObject("Controllers");
			UserData = controllers.AddComponent<UserData>();
			Controllers = controllers.AddComponent<GeneralController>();
			Controllers.Application = controllers.AddComponent<ApplicationController>();
			Controllers.InAppPurchase = controllers.AddComponent<InAppPurchaseController>();
			controllers.AddComponent<EconomyController>();
			controllers.AddComponent<AnalyticsController>();
			controllers.AddComponent<GesturesController>();
			controllers.AddComponent<IntroController>();
			Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
			// The 1080 width is how far popups slide: the slide test expects a LeftRight popup to
			// start at x -1080.
			canvas.GetComponent<RectTransform>().rect = new Rect(0f, 0f, 1080f, 1920f);
			PopupController = new GameObject("PopupController").AddComponent<PopupController>();
			PopupController.CanvasObject = canvas;
			PopupController.LoadingPopup = Engine.Prefab("PopupLoading");
			// Each key must exactly name a private instance field of PopupController; otherwise
			// GetField returns null and Set throws.
			foreach (KeyValuePair<string, Type> popup in new Dictionary<string, Type>
			{
				{ "_popupFail", typeof(PopupLevelFailController) },
				{ "_popupCrossPromo", typeof(PopupCrossPromoController) },
				{ "_popupWin", typeof(PopupLevelCompleteController) },
				{ "_popupPause", typeof(PopupPauseController) },
				{ "_popupRevive", typeof(PopupReviveController) },
				{ "_popupRate", typeof(PopupRateController) },
				{ "_popupSettings", typeof(PopupSettingsController) },
				{ "_popupSettingsSteam", typeof(PopupSettingsSteamController) },
				{ "_popupPurchaseCoins", typeof(PopupPurchaseCoinsController) },
				{ "_popupTutorialEnd", typeof(PopupEndTutorialController) },
				{ "_popupTutorialHedgehogJump", typeof(PopupTutorialHedgehogJump) },
				{ "_popupPremium", typeof(PopupPremiumController) },
				{ "_popupNewIsland", typeof(PopupNewIslandController) },
				{ "_popupInfoNewIsland", typeof(PopupNewIslandInfoController) },
			})
			{
				Set(PopupController, popup.Key, Popup(popup.Value));
			}
			GameObject level = new GameObject("Level");
			Set(level.AddComponent<TutorialController>(), "_popup", Popup(typeof(PopupTutorialController)));
			GameController = level.AddComponent<GameController>();
			Engine.Play(0.02f);
		}

		// A blank placeholder popup: its component, and a label or button for each that the component refers to.
		private static GameObject Popup(Type type)
		{
			// Dropping "Controller" turns PopupLevelFailController into PopupLevelFail, which
			// Shown reports as PopupLevelFail(Clone); PopupTutorialHedgehogJump keeps its whole
			// name.
			GameObject popup = Engine.Prefab(type.Name.Replace("Controller", ""));
			Component component = popup.AddComponent(type, false);
			// Only non-public instance fields marked SerializeField whose type is a Component get
			// a child, and each child is named after its field.
			foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.IsDefined(typeof(SerializeField)) && typeof(Component).IsAssignableFrom(f.FieldType)))
			{
				GameObject child = new GameObject(field.Name);
				child.transform.SetParent(popup.transform, false);
				field.SetValue(component, child.AddComponent(field.FieldType, false));
			}
			return popup;
		}

		private static void Set(Component component, string field, GameObject value)
		{
			component.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, value);
		}

		public string Shown()
		{
			GameObject popup = PopupController.CurrentPopup();
			// Labels "40%" and "1" give "PopupLevelFail(Clone) 40% 1"; with no Text children the
			// trailing space stays, as in "PopupSettings(Clone) ".
			return popup == null ? "no popup" : popup.name + " " + string.Join(" ", popup.GetComponentsInChildren<Text>().Select(t => t.text));
		}

		public static void Main()
		{
			GameScene scene = new GameScene();
			// Distance is set first because the revive popup shows what is left of the level, here
			// 100 - 37 = 63%.
			scene.GameController.Distance = 37;
			Debug.Log("The player dies at 37% of the level");
			scene.GameController.ShowPopupRevive();
			Engine.Play(0.5f);
			Debug.Log("Shown: " + scene.Shown());
			Engine.Play(5f);
			Debug.Log("Shown: " + scene.Shown());
		}
	}
}
