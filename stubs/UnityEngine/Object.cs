// Stand-in for Unity's UnityEngine.Object (Unity is not here and is not rebuilt): names, Instantiate,
// Destroy and DontDestroyOnLoad, with Unity's rule that a destroyed object compares equal to null.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>
		/// Clones the whole hierarchy of a GameObject (or of a component's object) into the scene.
		/// Public fields are copied, and references that lead inside the original point at their
		/// clones; the clones of active objects are woken (Awake).
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
			GameObject copy = source.cloneTree(null, clones);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in clones)
			{
				if (pair.Key is Component)
				{
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						field.SetValue(pair.Value, remap(field.GetValue(pair.Key), clones));
					}
				}
			}
			copy.addToScene();
			GameObject.wake(copy);
			return clones[original];
		}

		static object remap(object value, Dictionary<Object, Object> clones)
		{
			Object reference = value as Object;
			Object clone;
			if (!ReferenceEquals(reference, null) && clones.TryGetValue(reference, out clone))
			{
				return clone;
			}
			Array array = value as Array;
			if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(remap(copy.GetValue(i), clones), i);
				}
				return copy;
			}
			return value;
		}

		/// <summary>
		/// Destroys at once (Unity waits for the end of the frame): a GameObject with its children, or a
		/// single component. OnDestroy is sent to the scripts that were awake.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				gameObject.destroyTree();
				return;
			}
			Component component = (Component)obj;
			component.gameObject.components.Remove(component);
			component.destroy();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.kept = true;
		}
	}
}
