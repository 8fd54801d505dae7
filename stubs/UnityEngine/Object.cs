// Stand-in for the Unity engine (not Unity itself): objects, game objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string mName;
		internal bool mbDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		internal virtual bool IsGone() { return mbDestroyed; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsGone(); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Only a game object can be cloned here; a component passed in fails, unlike Unity, which
		/// copies the component's game object and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Engine.Clone(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj) Engine.sToDestroy.Add(obj); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mbActive = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			if (!Engine.PrefabMode) Engine.sScene.Add(this);
			Attach(new Transform());
		}

		internal void Attach(Component c)
		{
			c.mGameObject = this;
			mComponents.Add(c);
		}

		public Transform transform { get { return (Transform)mComponents[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return mbActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { mbActive = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in mComponents)
				if (c is T) return c as T;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public static GameObject Find(string name)
		{
			// Matches the whole name only; unlike Unity, a path of parent and child names joined
			// by a slash is not followed.
			foreach (GameObject g in Engine.sScene)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return Engine.sScene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		internal override bool IsGone() { return mbDestroyed || mGameObject == null || mGameObject.mbDestroyed; }
		public T GetComponent<T>() where T : class { return mGameObject.GetComponent<T>(); }
		public string tag { get { return mGameObject.tag; } }
		public Renderer renderer { get { return mGameObject.renderer; } }
		public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }
		public Camera camera { get { return mGameObject.camera; } }
		public GUIText guiText { get { return mGameObject.guiText; } }
		public GUITexture guiTexture { get { return mGameObject.guiTexture; } }
	}

	public class Transform : Component
	{
		private Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		/// <summary>
		/// A plain field: moving a parent leaves its children where they are, unlike Unity, where
		/// children move with their parent.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null) value.mChildren.Add(this);
			}
		}

		/// <summary>A direct child by name, active or not.</summary>
		public Transform FindChild(string name) { return mChildren.Find(t => t.name == name); }
		public Transform GetChild(int index) { return mChildren[index]; }
		public int GetChildCount() { return mChildren.Count; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal string mName;
		internal IEnumerator mRoutine;
		internal float mResumeAt;
		internal bool mbDone;
		internal int mFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mbStarted;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			return Engine.StartCoroutine(this, methodName, (IEnumerator)m.Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, null, routine); }

		public void StopCoroutine(string methodName) { StopCoroutines(methodName); }
		public void StopAllCoroutines() { StopCoroutines(null); }

		void StopCoroutines(string methodName)
		{
			foreach (Coroutine c in Engine.sCoroutines)
				if (c.mOwner == (object)this && (methodName == null || c.mName == methodName)) c.mbDone = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.sInvokes.Add(new Engine.Invocation { mOwner = this, mName = methodName, mAt = Time.time + time, mRate = repeatRate });
		}
	}
}
