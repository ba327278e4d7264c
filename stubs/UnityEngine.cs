// Stand-in for the Unity engine, which can't be had here: the members that the game's scripts call,
// and Engine, the host's side, which builds prefabs and plays frames the way Unity would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		internal static readonly List<GameObject> All = new List<GameObject>();

		internal bool Destroyed;

		public virtual string name { get; set; }

		internal virtual bool IsDestroyed()
		{
			return Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.IsDestroyed();
			bool bNull = (object)b == null || b.IsDestroyed();
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Unity defers destruction to the end of the frame; here OnDestroy runs and the object
		/// counts as destroyed at once.
		/// </summary>
		public static void Destroy(GameObject obj)
		{
			if (obj != null)
			{
				foreach (Component component in obj.GetComponentsInChildren<Component>())
				{
					Engine.Call(component, "OnDestroy");
				}
				obj.Destroyed = true;
			}
		}

		/// <summary>
		/// The body is empty here; because LoadScene in this stub destroys nothing, every object
		/// survives a scene load anyway, unlike in Unity.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return All.Where(g => g.IsLive()).SelectMany(g => g.Components).OfType<T>().FirstOrDefault();
		}

		public static GameObject Instantiate(GameObject original)
		{
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = Copy(original, copies);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in copies.Where(p => p.Key is MonoBehaviour))
			{
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
				{
					object value = field.GetValue(pair.Key);
					field.SetValue(pair.Value, value != null && copies.ContainsKey(value) ? copies[value] : value);
				}
			}
			foreach (Component component in copy.GetComponentsInChildren<Component>())
			{
				Engine.Call(component, "Awake");
			}
			return copy;
		}

		private static GameObject Copy(GameObject original, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.Components.Skip(1))
			{
				copies[component] = copy.AddComponent(component.GetType(), false);
			}
			foreach (Transform child in original.transform.Children)
			{
				Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> Components = new List<Component>();

		internal bool IsPrefab;

		public GameObject(string name)
		{
			this.name = name;
			// New objects get a RectTransform here, whereas Unity gives them a plain Transform.
			AddComponent(typeof(RectTransform), false);
			All.Add(this);
		}

		public Transform transform
		{
			get
			{
				return (Transform)Components[0];
			}
		}

		internal override bool IsDestroyed()
		{
			return Destroyed || (transform.Parent is Transform parent && parent.gameObject.IsDestroyed());
		}

		internal bool IsLive()
		{
			return !IsDestroyed() && (transform.Parent is Transform parent ? parent.gameObject.IsLive() : !IsPrefab);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T), true);
		}

		public Component AddComponent(Type type, bool awake)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			Components.Add(component);
			if (awake && IsLive())
			{
				Engine.Call(component, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Components.OfType<T>().Concat(transform.Children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get
			{
				return gameObject.transform;
			}
		}

		public override string name
		{
			get
			{
				return gameObject.name;
			}
		}

		internal override bool IsDestroyed()
		{
			return gameObject.IsDestroyed();
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool Started;
	}

	public class Canvas : MonoBehaviour
	{
	}

	public class Transform : Component
	{
		internal Transform Parent;

		internal readonly List<Transform> Children = new List<Transform>();

		public Vector3 localScale;

		/// <summary>
		/// worldPositionStays is ignored, and the old parent keeps this child in its list, unlike
		/// Unity, which detaches it.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Parent = parent;
			parent.Children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;

		public Rect rect;
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			// x and y are dropped here, whereas Unity's Rect keeps them.
			this.width = width;
			this.height = height;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return Down.Contains(key);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Only logs the address, whereas Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	// A call is written to the console; a last argument "object,method,argument" is answered as the device does.
	public class AndroidJavaClass
	{
		private readonly string _className;

		public AndroidJavaClass(string className)
		{
			_className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log(_className + "." + methodName + "(" + string.Join(", ", args) + ")");
			string[] message = (args.LastOrDefault() as string ?? "").Split(',');
			GameObject target = Object.All.FirstOrDefault(g => g.IsLive() && g.name == message[0]);
			if (message.Length == 3 && target != null)
			{
				foreach (Component component in target.Components)
				{
					Engine.Call(component, message[1], message[2]);
				}
			}
		}
	}

	public static class Engine
	{
		public static void Reset()
		{
			Object.All.Clear();
			DG.Tweening.Tweener.Running.Clear();
			Purchasing.Store.Paid = false;
		}

		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { IsPrefab = true };
		}

		public static void PressKey(KeyCode key)
		{
			Input.Down.Add(key);
		}

		public static void Play(float seconds)
		{
			float frameLength = 0.02f;
			for (float time = 0f; time < seconds; time += frameLength)
			{
				Time.deltaTime = frameLength;
				List<MonoBehaviour> behaviours = Object.All.Where(g => g.IsLive()).SelectMany(g => g.Components).OfType<MonoBehaviour>().ToList();
				foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.Started))
				{
					behaviour.Started = true;
					Call(behaviour, "Start");
				}
				foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.IsLive()))
				{
					Call(behaviour, "Update");
				}
				DG.Tweening.Tweener.Step(frameLength);
				Input.Down.Clear();
			}
		}

		internal static void Call(Component component, string method, params object[] args)
		{
			MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (info != null)
			{
				info.Invoke(component, args);
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		private static Scene _activeScene;

		public static Scene GetActiveScene()
		{
			return _activeScene;
		}

		/// <summary>
		/// Only logs and records the name, whereas Unity loads the scene and unloads the current
		/// scene's objects.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Debug.Log("LoadScene " + sceneName);
			_activeScene.name = sceneName;
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		/// <summary>
		/// A fixed instance that always exists here, whereas Unity's current is the active
		/// EventSystem component and can be null.
		/// </summary>
		public static readonly EventSystem current = new EventSystem();

		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected)
		{
			currentSelectedGameObject = selected;
		}
	}
}
