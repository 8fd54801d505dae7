// Stand-in for the Unity engine (not Unity itself): the frame loop that runs the scripts, with
// Instantiate, Destroy, messages, coroutines, Invoke, taps and the dice physics. The start and the
// tests drive it through Step, Tap, PressKey and Slide.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour mOwner;
			internal string mName;
			internal float mAt, mRate;
		}

		/// <summary>While set, new game objects are prefabs: outside the scene, never updated.</summary>
		public static bool PrefabMode;
		public static readonly List<GameObject> sScene = new List<GameObject>();
		internal static readonly List<Object> sToDestroy = new List<Object>();
		internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		internal static readonly List<Invocation> sInvokes = new List<Invocation>();
		static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		static readonly List<Quaternion> sRestOrientations = new List<Quaternion>();
		internal static int sFrame;
		internal static GameObject sTapped;
		internal static float? sSlide;

		/// <summary>Empties the scene and the clock, for a new run.</summary>
		public static void Reset()
		{
			sScene.Clear(); sToDestroy.Clear(); sCoroutines.Clear(); sInvokes.Clear();
			Resources.sPrefabs.Clear();
			sFrame = 0; Time.time = 0; sTapped = null; sSlide = null; Input.sKey = null;
			Debug.sExceptions.Clear();
			Application.isQuitting = false;
		}

		/// <summary>Taps the object in the next frame: the mouse goes down, a ray hits its collider
		/// and it gets OnMouseUpAsButton.</summary>
		public static void Tap(GameObject target) { sTapped = target; Step(); }
		public static void PressKey(KeyCode key) { Input.sKey = key; Step(); }
		public static void Slide(float value) { sSlide = value; Step(); }

		public static void Step()
		{
			sFrame++;
			Time.time = sFrame * Time.deltaTime;
			bool bStarted = true;
			while (bStarted)
			{
				bStarted = false;
				foreach (MonoBehaviour b in LiveBehaviours())
				{
					if (b.mbStarted) continue;
					b.mbStarted = bStarted = true;
					// Only Start is sent when a script first runs; Awake and OnEnable never are,
					// unlike Unity, which sends both first.
					Send(b, "Start");
				}
			}
			if (sTapped)
			{
				foreach (Component c in sTapped.mComponents.ToArray())
				{
					// Every script on the tapped object gets OnMouseUpAsButton with no collider
					// check and no OnMouseDown or OnMouseUp, unlike Unity, which needs a collider
					// or GUI element and sends those too.
					if (c is MonoBehaviour && sTapped.activeInHierarchy)
						Send((MonoBehaviour)c, "OnMouseUpAsButton");
				}
			}
			foreach (MonoBehaviour b in LiveBehaviours())
				if (b.mbStarted) Send(b, "Update");
			foreach (Coroutine c in sCoroutines.ToArray())
			{
				// A coroutine whose object is inactive waits and goes on once the object is active
				// again, unlike Unity, which stops it when the object is deactivated.
				if (!c.mbDone && c.mOwner && c.mOwner.gameObject.activeInHierarchy && c.mFrame < sFrame && Time.time >= c.mResumeAt - 1e-4f)
					Advance(c);
			}
			sCoroutines.RemoveAll(c => c.mbDone || !c.mOwner);
			foreach (Invocation i in sInvokes.ToArray())
			{
				if (!i.mOwner || Time.time < i.mAt - 1e-4f) continue;
				if (i.mRate > 0) i.mAt += i.mRate; else sInvokes.Remove(i);
				Send(i.mOwner, i.mName);
			}
			sInvokes.RemoveAll(i => !i.mOwner);
			foreach (GameObject g in sScene.ToArray())
			{
				Rigidbody body = g.rigidbody;
				if (body != null && body.mRestAt > 0 && Time.time >= body.mRestAt)
					Settle(body);
			}
			// OnGUI is sent once per frame, unlike Unity, which can call it several times a frame,
			// once per GUI event.
			foreach (MonoBehaviour b in LiveBehaviours())
				if (b.mbStarted) Send(b, "OnGUI");
			for (int i = 0; i < sToDestroy.Count; i++)
			{
				// Destroyed objects get no OnDestroy or OnDisable, unlike Unity.
				if (sToDestroy[i] is GameObject) DestroyTree((GameObject)sToDestroy[i], true);
				else if (sToDestroy[i] is Component)
				{
					Component c = (Component)sToDestroy[i];
					c.mbDestroyed = true;
					c.gameObject.mComponents.Remove(c);
				}
			}
			sToDestroy.Clear();
			sTapped = null; sSlide = null; Input.sKey = null;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in sScene)
				if (g.activeInHierarchy)
					foreach (Component c in g.mComponents)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) list.Add((MonoBehaviour)c);
			return list;
		}

		static void DestroyTree(GameObject g, bool bRoot)
		{
			if (g.mbDestroyed) return;
			foreach (Transform child in g.transform.mChildren.ToArray()) DestroyTree(child.gameObject, false);
			if (bRoot) g.transform.parent = null;
			g.mbDestroyed = true;
			sScene.Remove(g);
		}

		/// <summary>A die given a velocity comes to rest in one of the 24 square orientations.</summary>
		static void Settle(Rigidbody body)
		{
			if (sRestOrientations.Count == 0)
			{
				for (int x = 0; x < 360; x += 90)
					for (int y = 0; y < 360; y += 90)
						for (int z = 0; z < 360; z += 90)
						{
							Quaternion q = Quaternion.Euler(x, y, z);
							if (!sRestOrientations.Exists(r => r * Vector3.up == q * Vector3.up && r * Vector3.forward == q * Vector3.forward))
								sRestOrientations.Add(q);
						}
			}
			// No physics runs: the body jumps straight to a random orientation with no tumbling,
			// unlike Unity's simulation.
			body.transform.rotation = sRestOrientations[Random.Range(0, sRestOrientations.Count)];
			body.mVelocity = Vector3.zero;
			body.mRestAt = 0;
			body.mbSleeping = true;
		}

		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool bPrefabMode = PrefabMode;
			PrefabMode = false;
			GameObject copy = CopyTree(source, null, map);
			PrefabMode = bPrefabMode;
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(source.name);
			g.tag = source.tag;
			g.layer = source.layer;
			g.mbActive = source.mbActive;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.position = source.transform.position;
			g.transform.rotation = source.transform.rotation;
			g.transform.localScale = source.transform.localScale;
			g.transform.parent = parent;
			for (int i = 1; i < source.mComponents.Count; i++)
			{
				Component c = (Component)Activator.CreateInstance(source.mComponents[i].GetType());
				g.Attach(c);
				map[source.mComponents[i]] = c;
			}
			foreach (Transform child in source.transform.mChildren.ToArray())
				CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Copies what Unity serializes: a script's public fields, all data of the engine's
		/// own components. References into the copied hierarchy point at the copies.</summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool bBuiltIn = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					if ((bBuiltIn || f.IsPublic) && !f.IsInitOnly && !(value is ArrayList))
						f.SetValue(to, Remap(value, map));
				}
			}
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object copy;
			if (value is Object && map.TryGetValue(value, out copy)) return copy;
			if (value is Material) return new Material { mainTexture = ((Material)value).mainTexture };
			if (value is Array)
			{
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
				return array;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in (IList)value) list.Add(Remap(o, map));
				return list;
			}
			return value;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (sMethods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			sMethods[key] = m;
			return m;
		}

		/// <summary>Calls a message by name; as in Unity, a script's exception is logged and the frame goes on.</summary>
		internal static void Send(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine c = new Coroutine { mOwner = owner, mName = name, mRoutine = routine };
			sCoroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.mFrame = sFrame;
			try
			{
				if (!c.mRoutine.MoveNext()) { c.mbDone = true; return; }
				WaitForSeconds wait = c.mRoutine.Current as WaitForSeconds;
				// Anything yielded other than WaitForSeconds, a started Coroutine included,
				// resumes next frame, unlike Unity, which waits for a yielded coroutine to finish.
				c.mResumeAt = Time.time + (wait != null ? wait.mSeconds : 0f);
			}
			catch (Exception e)
			{
				c.mbDone = true;
				Debug.LogException(e);
			}
		}
	}
}
