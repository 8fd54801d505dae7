// Stand-in for the Unity engine (not Unity itself): the engine's own components, which keep what
// the scripts tell them and draw or play nothing.
namespace UnityEngine
{
	/// <summary>Placeholder art: a blank texture with a name.</summary>
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		internal Vector3 mVelocity;
		internal float mRestAt;
		internal bool mbSleeping;

		/// <summary>A body set moving comes to rest a short time later (see Engine).</summary>
		public Vector3 velocity
		{
			get { return mVelocity; }
			set
			{
				mVelocity = value;
				if (value != Vector3.zero)
				{
					mbSleeping = false;
					mRestAt = Time.time + 0.5f;
				}
			}
		}

		public bool IsSleeping() { return mbSleeping; }
	}

	public enum CameraClearFlags { Skybox, SolidColor, Depth, Nothing }

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public CameraClearFlags clearFlags;
		public bool orthographic;
		public float orthographicSize = 5;
		public float depth;

		/// <summary>The first camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.sScene)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.camera != null) return g.camera;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, Vector3.forward); }
	}

	public class GUIElement : Behaviour
	{
		public Color color = Color.white;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
	}

	public class AudioClip : Object { }

	/// <summary>Plays nothing; keeps its clip and its playing and mute state.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { }
	}
}
