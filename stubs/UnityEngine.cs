// Stand-in for the Unity engine (UnityEngine): not the engine, a plain replacement that lets the
// game's scripts run. Objects, components and their messages, called by reflection as Unity does.
// The frame loop, Invoke and coroutines live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Components of the given type on active objects, as an array of that type.</summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Component> found = new List<Component> ();
			foreach (GameObject go in Engine.Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c))
							found.Add (c);
			Object[] result = (Object[])Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result [i] = found [i];
			return result;
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().Name + ")";
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool selfActive = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.Objects.Add (this);
		}

		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy {
			get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value)
		{
			Engine.ChangeActive (this, () => selfActive = value);
		}

		public void SetActiveRecursively (bool value)
		{
			Engine.ChangeActive (this, () => SetSelfRecursively (value));
		}

		void SetSelfRecursively (bool value)
		{
			selfActive = value;
			foreach (Transform child in transform)
				child.gameObject.SetSelfRecursively (value);
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.FindAll (c => c is T).ConvertAll (c => (T)c).ToArray ();
		}

		public Component GetComponent (string type)
		{
			foreach (Component c in components)
				if (c.GetType ().Name == type)
					return c;
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T own = activeInHierarchy ? GetComponent<T> () : null;
			if (own != null)
				return own;
			foreach (Transform child in transform) {
				T found = child.gameObject.GetComponentInChildren<T> ();
				if (found != null)
					return found;
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (!Engine.Loading && activeInHierarchy)
				Engine.Enable (c);
			return c;
		}

		/// <summary>Calls the named method on every behaviour of this object.</summary>
		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray ())
				Engine.Send (c, methodName);
		}

		public static GameObject Find (string name)
		{
			if (name.StartsWith ("/")) {
				string[] path = name.Substring (1).Split (new[] { '/' }, 2);
				foreach (GameObject go in Engine.Objects)
					if (go.transform.parent == null && go.name == path [0] && go.activeInHierarchy) {
						if (path.Length == 1)
							return go;
						Transform child = go.transform.Find (path [1]);
						return child != null && child.gameObject.activeInHierarchy ? child.gameObject : null;
					}
				return null;
			}
			foreach (GameObject go in Engine.Objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] all = FindGameObjectsWithTag (tag);
			return all.Length > 0 ? all [0] : null;
		}

		/// <summary>
		/// A tag no object uses gives an empty array in this stub, unlike Unity, which throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.Invoke (this, methodName, time, repeatRate);
		}

		public void CancelInvoke ()
		{
			Engine.CancelInvoke (this, null);
		}

		public void CancelInvoke (string methodName)
		{
			Engine.CancelInvoke (this, methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine (this, null, routine);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return Engine.StartCoroutine (this, methodName, (IEnumerator)Engine.Send (this, methodName));
		}

		public Coroutine StartCoroutine (string methodName, object value)
		{
			return Engine.StartCoroutine (this, methodName, (IEnumerator)Engine.Send (this, methodName, value));
		}

		public void StopCoroutine (string methodName)
		{
			Engine.StopCoroutines (this, methodName);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		/// <summary>World position: the parent's position plus the local offset.</summary>
		public Vector3 position {
			// Only adds positions and ignores the parent's rotation and scale, unlike Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Fixed world axes in this stub, unlike Unity, where up and forward turn with the
		/// transform's rotation.
		/// </summary>
		public Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public void Rotate (Vector3 angles)
		{
			// Only adds the angles to eulerAngles and leaves rotation as it is, unlike Unity,
			// which turns the transform and keeps both in step.
			eulerAngles = eulerAngles + angles;
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>A child by name or by "a/b" path, inactive ones too.</summary>
		public Transform Find (string name)
		{
			Transform current = this;
			foreach (string part in name.Split ('/')) {
				current = current.children.Find (t => t.name == part);
				if (current == null)
					return null;
			}
			return current;
		}

		public Transform FindChild (string name)
		{
			return Find (name);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class TrailRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>Moves its object; the ground is flat at y = 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move (Vector3 motion)
		{
			// No other collider stops the move in this stub, unlike Unity; only the ground at y =
			// 0 does.
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void PlayOneShot (AudioClip clip)
		{
			if (!mute)
				Debug.Log ("sound: " + clip.name);
		}
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public string playing;

		/// <summary>
		/// An unknown clip name gets a new state here, unlike Unity, which gives null.
		/// </summary>
		public AnimationState this [string clip] {
			get {
				AnimationState state;
				if (!states.TryGetValue (clip, out state))
					states [clip] = state = new AnimationState ();
				return state;
			}
		}

		public bool isPlaying { get { return playing != null; } }

		public bool Play ()
		{
			return Play ("default");
		}

		public bool Play (string clip)
		{
			// Always returns true, and the clip never ends, so isPlaying stays true from then on;
			// in Unity Play returns false for a clip that is missing, and a clip that does not
			// loop stops.
			playing = clip;
			return true;
		}

		public void CrossFade (string clip)
		{
			playing = clip;
		}

		public bool IsPlaying (string clip)
		{
			return playing == clip;
		}
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
		public int layer;
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color (1, 1, 1, 1);
		public Texture mainTexture;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal double wakeAt;
	}
}
