// Stand-ins for Unity's built-in components (Unity is not here and is not rebuilt): Component, Behaviour,
// MonoBehaviour, Transform, Renderer, AudioSource and Camera, with only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return owner.GetComponentInChildren<T>();
		}

		internal void destroy()
		{
			if (awoken && !destroyed)
			{
				GameObject.call(this, "OnDestroy", null);
			}
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now, then on later frames (see Host.Step).</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			if (coroutine.advance())
			{
				Host.coroutines.Add(coroutine);
			}
			return coroutine;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>
	/// Position, scale and a rotation about z. A child's world position is its parent's plus its local
	/// position: a parent's rotation and scale are not carried to its children.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				setParent(value);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal void setParent(Transform value)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>Plays nothing aloud: it keeps whether it plays and whether it is muted.</summary>
	public class AudioSource : Behaviour
	{
		public bool playOnAwake = true;
		public bool mute;
		bool playing;

		public bool isPlaying { get { return playing; } }

		void Awake()
		{
			if (playOnAwake)
			{
				Play();
			}
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera of an active scene object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in GameObject.scene)
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.enabled && gameObject.activeInHierarchy)
					{
						return camera;
					}
				}
				return null;
			}
		}
	}
}
