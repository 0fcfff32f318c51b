// Stand-in for Unity's GameObject (Unity is not here and is not rebuilt). The scene is the list of live
// objects that Find searches; prefab assets from Resources stay out of it. Messages and life-cycle calls
// reach every component's method of that name, non-public ones and those of base classes included.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool inScene;
		internal bool kept;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			attach(new Transform());
			if (inScene)
			{
				addToScene();
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>Unity 4's active: the object's own flag; setting it wakes what it activates.</summary>
		public bool active
		{
			get { return activeSelf; }
			set { activeSelf = value; wake(this); }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject gameObject in tree())
			{
				gameObject.activeSelf = state;
			}
			wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			attach(component);
			wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			// The search runs breadth first, in tree() order, while Unity documents a depth-first
			// search, so with several matches in the hierarchy the component returned can differ
			// from Unity's.
			foreach (GameObject gameObject in tree())
			{
				T component = gameObject.GetComponent<T>();
				if (component != null && gameObject.activeInHierarchy)
				{
					return component;
				}
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in scene)
			{
				if (gameObject.name == name && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// In both overloads an object with no receiving method is silently skipped here, whereas
		/// Unity's default RequireReceiver option logs an error when no component handles the
		/// message.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				call(component, methodName, null);
			}
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				call(component, methodName, new object[] { value });
			}
		}

		/// <summary>
		/// Calls the component's method of that name, if it has one; an exception in it is logged, as
		/// Unity's console does, and the frame goes on.
		/// </summary>
		internal static void call(Component component, string methodName, object[] args)
		{
			Type type = component.GetType();
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (; method == null && type != typeof(Component); type = type.BaseType)
				{
					foreach (MethodInfo candidate in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == methodName && candidate.GetParameters().Length <= 1)
						{
							method = candidate;
						}
					}
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : args ?? new object[] { null });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal void attach(Component component)
		{
			component.owner = this;
			components.Add(component);
		}

		internal List<GameObject> tree()
		{
			List<GameObject> all = new List<GameObject> { this };
			for (int i = 0; i < all.Count; i++)
			{
				foreach (Transform child in all[i].transform.children)
				{
					all.Add(child.gameObject);
				}
			}
			return all;
		}

		internal void addToScene()
		{
			foreach (GameObject gameObject in tree())
			{
				gameObject.inScene = true;
				scene.Add(gameObject);
			}
		}

		/// <summary>Awake, once, for every component of the scene objects under root that are active.</summary>
		internal static void wake(GameObject root)
		{
			foreach (GameObject gameObject in root.tree())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					if (gameObject.inScene && gameObject.activeInHierarchy && !component.awoken && !component.destroyed)
					{
						component.awoken = true;
						// Only Awake is sent here: this stub sends no OnEnable, which Unity sends
						// to enabled behaviours when their object becomes active.
						call(component, "Awake", null);
					}
				}
			}
		}

		internal GameObject cloneTree(Transform parent, Dictionary<Object, Object> clones)
		{
			GameObject copy = new GameObject(name, false);
			copy.activeSelf = activeSelf;
			copy.transform.setParent(parent);
			clones[this] = copy;
			clones[transform] = copy.transform;
			foreach (Component component in components)
			{
				if (component != transform)
				{
					Component clone = (Component)Activator.CreateInstance(component.GetType());
					copy.attach(clone);
					clones[component] = clone;
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.cloneTree(copy.transform, clones);
			}
			return copy;
		}

		internal void destroyTree()
		{
			transform.setParent(null);
			foreach (GameObject gameObject in tree())
			{
				gameObject.destroyed = true;
				scene.Remove(gameObject);
				foreach (Component component in gameObject.components)
				{
					component.destroy();
				}
			}
		}
	}
}
