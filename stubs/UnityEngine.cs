// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here. It holds only the members
// that the game's scripts use, plus what a host needs to play Unity's part: GameObjects that wake
// their components, the engine's messages called by name, and a clock that the host advances for
// Invoke. Nothing is rendered; Resources.Load gives blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object FindObjectOfType(Type inType)
		{
			foreach (Component component in GameObject.liveComponents)
			{
				if (inType.IsInstanceOfType(component) && component.gameObject.activeInHierarchy)
				{
					return component;
				}
			}
			return null;
		}

		/// <summary>
		/// Takes a GameObject out of the scene: its components get OnDisable and OnDestroy, and
		/// their pending Invoke calls are dropped.
		/// </summary>
		public static void Destroy(Object inObject)
		{
			GameObject gameObject = (GameObject)inObject;
			gameObject.SetActive(false);
			foreach (Component component in gameObject.components)
			{
				if (component.awake)
				{
					Message(component, "OnDestroy", new object[0]);
				}
				GameObject.liveComponents.Remove(component);
				MonoBehaviour.invokes.RemoveAll(call => call.behaviour == component);
			}
		}

		/// <summary>
		/// Calls the named method, private ones included, as the engine calls its messages. Returns
		/// false when the target has no such method.
		/// </summary>
		internal static bool Message(object inTarget, string inMethodName, object[] inArgs)
		{
			for (Type type = inTarget.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name == inMethodName && method.GetParameters().Length == inArgs.Length)
					{
						method.Invoke(inTarget, BindingFlags.DoNotWrapExceptions, null, inArgs, null);
						return true;
					}
				}
			}
			return false;
		}
	}

	public class GameObject : Object
	{
		internal static List<Component> liveComponents = new List<Component>();
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string inName)
		{
			name = inName;
		}

		public bool activeInHierarchy
		{
			get { return active; }
		}

		/// <summary>
		/// As Unity does, a missing serialized array becomes an empty one, and the component wakes
		/// at once when the GameObject is active; otherwise it wakes when the GameObject is set
		/// active, after the scene has set its fields.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (field.FieldType.IsArray && field.GetValue(component) == null)
				{
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				}
			}
			components.Add(component);
			liveComponents.Add(component);
			if (active)
			{
				component.Wake();
			}
			return component;
		}

		public void SetActive(bool inActive)
		{
			if (active == inActive)
			{
				return;
			}
			active = inActive;
			foreach (Component component in components.ToArray())
			{
				if (active && !component.awake)
				{
					component.Wake();
				}
				else if (!active && component.awake)
				{
					Message(component, "OnDisable", new object[0]);
				}
			}
		}

		public void SendMessage(string inMethodName)
		{
			SendMessage(inMethodName, new object[0]);
		}

		public void SendMessage(string inMethodName, object inValue)
		{
			SendMessage(inMethodName, new object[] { inValue });
		}

		private void SendMessage(string inMethodName, object[] inArgs)
		{
			foreach (Component component in components.ToArray())
			{
				Message(component, inMethodName, inArgs);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal void Wake()
		{
			awake = true;
			Message(this, "Awake", new object[0]);
		}
	}

	public class MonoBehaviour : Component
	{
		internal class Invocation
		{
			public MonoBehaviour behaviour;
			public string methodName;
			public float time;
		}

		internal static List<Invocation> invokes = new List<Invocation>();

		public void Invoke(string inMethodName, float inDelay)
		{
			invokes.Add(new Invocation { behaviour = this, methodName = inMethodName, time = Time.time + inDelay });
		}

		public void CancelInvoke()
		{
			invokes.RemoveAll(call => call.behaviour == this);
		}

		public void CancelInvoke(string inMethodName)
		{
			invokes.RemoveAll(call => call.behaviour == this && call.methodName == inMethodName);
		}

		public static void print(object inMessage)
		{
			Debug.Log(inMessage);
		}
	}

	public static class Time
	{
		public static float time { get; private set; }

		/// <summary>
		/// The host's clock: runs every Invoke that falls due within the next inSeconds, in time
		/// order, those queued meanwhile included.
		/// </summary>
		public static void Advance(float inSeconds)
		{
			float end = time + inSeconds;
			while (true)
			{
				MonoBehaviour.Invocation next = null;
				foreach (MonoBehaviour.Invocation call in MonoBehaviour.invokes)
				{
					if (call.time <= end && (next == null || call.time < next.time))
					{
						next = call;
					}
				}
				if (next == null)
				{
					break;
				}
				MonoBehaviour.invokes.Remove(next);
				time = next.time;
				Object.Message(next.behaviour, next.methodName, new object[0]);
			}
			time = end;
		}
	}

	public static class Debug
	{
		public static void Log(object inMessage)
		{
			Console.Out.WriteLine(inMessage);
		}

		public static void LogError(object inMessage)
		{
			Console.Error.WriteLine(inMessage);
		}
	}

	public enum SystemLanguage
	{
		English,
		French,
		German,
		Spanish,
		Portuguese,
		Japanese,
		Unknown
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		/// <summary>
		/// The device the game runs on; the host sets it.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		/// <summary>
		/// The machine's UI language, read from LANG ("fr_FR.UTF-8" gives French).
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				switch (lang.Length < 2 ? lang : lang.Substring(0, 2))
				{
					case "en":
						return SystemLanguage.English;
					case "fr":
						return SystemLanguage.French;
					case "de":
						return SystemLanguage.German;
					case "es":
						return SystemLanguage.Spanish;
					case "pt":
						return SystemLanguage.Portuguese;
					case "ja":
						return SystemLanguage.Japanese;
				}
				return SystemLanguage.Unknown;
			}
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int inMin, int inMax)
		{
			return random.Next(inMin, inMax);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A blank placeholder for the file at that path under the Resources folder beside the
		/// program: a GameObject for a .prefab, a Material for a .mat; null when there is none.
		/// </summary>
		public static Object Load(string inPath)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", inPath);
			string assetName = Path.GetFileName(inPath);
			if (File.Exists(file + ".prefab"))
			{
				return new GameObject(assetName);
			}
			if (File.Exists(file + ".mat"))
			{
				return new Material { name = assetName };
			}
			return null;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string inKey)
		{
			return values.ContainsKey(inKey) ? values[inKey] : string.Empty;
		}

		public static void SetString(string inKey, string inValue)
		{
			values[inKey] = inValue;
		}

		public static void DeleteKey(string inKey)
		{
			values.Remove(inKey);
		}
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string inText)
		{
			text = inText;
		}
	}

	public class Material : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float inR, float inG, float inB, float inA)
		{
			r = inR;
			g = inG;
			b = inB;
			a = inA;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float inX, float inY, float inZ)
		{
			x = inX;
			y = inY;
			z = inZ;
		}
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string inHeader)
		{
		}
	}

	public class TooltipAttribute : PropertyAttribute
	{
		public TooltipAttribute(string inTooltip)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : PropertyAttribute
	{
		public SpaceAttribute(float inHeight)
		{
		}
	}

	public class RangeAttribute : PropertyAttribute
	{
		public RangeAttribute(float inMin, float inMax)
		{
		}
	}
}
