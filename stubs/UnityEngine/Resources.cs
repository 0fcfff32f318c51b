// Stand-in for Unity's Resources (Unity is not here and is not rebuilt). Load(path) reads <path>.xml from
// the Resources folder beside the game, once per path, as a prefab asset that stays out of the scene.
// A <GameObject name=".." [active="false"]> element holds components and child GameObjects; a component is
// an element named by its class whose attributes set its public fields or properties by name; an array
// field is a child element named after the field, holding one element per item named by the item's class.
// A GameObject value names an object of the same prefab, else a Resources path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (!loaded.TryGetValue(path, out asset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
				asset = File.Exists(file) ? readPrefab(file) : null;
				loaded[path] = asset;
			}
			return asset;
		}

		static GameObject readPrefab(string file)
		{
			XmlDocument document = new XmlDocument();
			document.Load(file);
			List<KeyValuePair<Component, XmlElement>> components = new List<KeyValuePair<Component, XmlElement>>();
			GameObject root = build(document.DocumentElement, null, components);
			foreach (KeyValuePair<Component, XmlElement> pair in components)
			{
				fill(pair.Key, pair.Value, root);
			}
			return root;
		}

		static GameObject build(XmlElement element, Transform parent, List<KeyValuePair<Component, XmlElement>> components)
		{
			GameObject gameObject = new GameObject(element.GetAttribute("name"), false);
			gameObject.activeSelf = element.GetAttribute("active") != "false";
			gameObject.transform.setParent(parent);
			foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
			{
				if (child.Name == "GameObject")
				{
					build(child, gameObject.transform, components);
					continue;
				}
				Component component = child.Name == "Transform" ? gameObject.transform : (Component)Activator.CreateInstance(findType(child.Name));
				if (component != gameObject.transform)
				{
					gameObject.attach(component);
				}
				components.Add(new KeyValuePair<Component, XmlElement>(component, child));
			}
			return gameObject;
		}

		static void fill(object target, XmlElement element, GameObject root)
		{
			foreach (XmlAttribute attribute in element.Attributes)
			{
				FieldInfo field = target.GetType().GetField(attribute.Name);
				if (field != null)
				{
					field.SetValue(target, parse(field.FieldType, attribute.Value, root));
				}
				else
				{
					PropertyInfo property = target.GetType().GetProperty(attribute.Name);
					property.SetValue(target, parse(property.PropertyType, attribute.Value, root));
				}
			}
			foreach (XmlElement arrayElement in element.ChildNodes.OfType<XmlElement>())
			{
				FieldInfo field = target.GetType().GetField(arrayElement.Name);
				XmlElement[] items = arrayElement.ChildNodes.OfType<XmlElement>().ToArray();
				Array array = Array.CreateInstance(field.FieldType.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++)
				{
					object item = Activator.CreateInstance(findType(items[i].Name));
					fill(item, items[i], root);
					array.SetValue(item, i);
				}
				field.SetValue(target, array);
			}
		}

		static object parse(Type type, string text, GameObject root)
		{
			if (type == typeof(string))
			{
				return text;
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, text);
			}
			if (type == typeof(Vector3))
			{
				float[] xyz = text.Split(' ').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToArray();
				return new Vector3(xyz[0], xyz[1], xyz[2]);
			}
			if (type == typeof(GameObject))
			{
				return root.tree().FirstOrDefault(gameObject => gameObject.name == text) ?? Load(text) as GameObject;
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		static Type findType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies()
				.Select(assembly => assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name))
				.First(type => type != null);
		}
	}
}
