// Plain stand-in for the Unity engine's Object.Instantiate (not the engine rebuilt; no rendering): copies a GameObject
// with its children and components; fields are copied as Unity copies serialized ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine.Events;

namespace UnityEngine
{
	// Serialized fields are the public and [SerializeField] instance fields (not readonly, not [NonSerialized]) of
	// serializable types: primitives, enums, strings, UnityEngine.Object references, [Serializable] classes and structs
	// (copied deeply), one-dimensional arrays and List<T> of these. References to objects and components inside the
	// copied hierarchy point to their copies; other references are kept. Every other field keeps the value the copy's
	// constructor gave it. A UnityEvent keeps its persistent listeners (bound to the copies); runtime ones are not copied.
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var component = original as Component;
			var source = (object)component != null ? component.gameObject : original as GameObject;
			if ((object)source == null) throw new NotSupportedException("Instantiate copies GameObjects and components only.");

			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			var clone = CloneTree(source, map, pairs);
			clone.name = source.name + "(Clone)";
			foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map);

			var transform = clone.transform;
			if ((object)parent != null)
			{
				transform.SetParentRaw(parent);
			}
			else
			{
				transform._localPosition = source.transform.position;
				transform._localRotation = source.transform.rotation;
			}
			FrameLoop.Refresh(clone);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var copy = new GameObject(source.name) { _activeSelf = source._activeSelf };
			map[source] = copy;
			foreach (var component in source._components)
			{
				Component copied;
				if (component is Transform)
				{
					copied = component is RectTransform ? copy.MakeRectTransform() : copy.transform;
				}
				else
				{
					copied = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.Attach(copied);
				}
				map[component] = copied;
				pairs.Add(new KeyValuePair<Component, Component>(component, copied));
			}
			foreach (var child in source.transform._children)
			{
				CloneTree(child.gameObject, map, pairs).transform.SetParentRaw(copy.transform);
			}
			return copy;
		}

		static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			for (var type = source.GetType(); type != null && type != typeof(Object) && type.Assembly != typeof(object).Assembly; type = type.BaseType)
			{
				foreach (var field in type.GetFields(Fields))
				{
					if (field.IsInitOnly || field.IsNotSerialized || !IsSerializable(field.FieldType)) continue;
					if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) continue;
					field.SetValue(target, Copy(field.GetValue(source), map));
				}
			}
		}

		static bool IsSerializable(Type type)
		{
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || typeof(UnityEvent).IsAssignableFrom(type)) return true;
			if (type.IsArray) return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(type.GetGenericArguments()[0]);
			if (type.Assembly == typeof(object).Assembly || type.IsInterface || type.IsAbstract || typeof(Delegate).IsAssignableFrom(type)) return false;
			return type.IsSerializable;
		}

		static object Copy(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			var obj = value as Object;
			if ((object)obj != null)
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			var unityEvent = value as UnityEvent;
			if (unityEvent != null) return unityEvent.Clone(map);
			var type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string) return value;
			var array = value as Array;
			if (array != null)
			{
				var copiedArray = Array.CreateInstance(type.GetElementType(), array.Length);
				for (var i = 0; i < array.Length; i++) copiedArray.SetValue(Copy(array.GetValue(i), map), i);
				return copiedArray;
			}
			var copy = type.IsValueType || type.GetConstructor(Fields & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true)
				: FormatterServices.GetUninitializedObject(type);
			var list = value as IList;
			var dictionary = value as IDictionary;
			if (list != null)
			{
				foreach (var item in list) ((IList)copy).Add(Copy(item, map));
			}
			else if (dictionary != null)
			{
				// a [Serializable] dictionary class of the project (as prefab tables are): its entries are its data
				foreach (DictionaryEntry entry in dictionary) ((IDictionary)copy)[Copy(entry.Key, map)] = Copy(entry.Value, map);
			}
			CopyFields(value, copy, map);
			return copy;
		}
	}
}
