// Stand-in for the Unity engine API (Unity 4 names and semantics): the object model. Only the
// members that the game's scripts and the example call. Not the engine: Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Only this conversion sees destruction: == is not overloaded here, so a destroyed object
		/// still compares unequal to null, where Unity's == treats it as null.
		/// </summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original)
		{
			var go = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = GameObject.Copy(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (var made in map.Values)
				if (made is Component component)
					Repoint(component, map);
			// No Awake or OnEnable is sent to the copies, unlike Unity, which calls them inside
			// Instantiate; their Start still comes at the next Frame, as they are unstarted.
			Engine.AddToScene(copy);
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			var transform = copy is GameObject go ? go.transform : ((Component)copy).transform;
			transform.position = position;
			transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Takes effect at once and sends no OnDisable or OnDestroy, where Unity waits until
			// the end of the frame and sends both.
			if (obj is GameObject go)
				Engine.RemoveFromScene(go, true);
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
		}

		// Points the copy's fields that held the original's own objects or components at the copy's.
		static void Repoint(Component component, Dictionary<Object, Object> map)
		{
			for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = field.GetValue(component);
					if (value is Object own && map.TryGetValue(own, out var copy))
						field.SetValue(component, copy);
					else if (value is Object[] array)
					{
						var copies = (Object[])array.Clone();
						for (int i = 0; i < copies.Length; i++)
							if (copies[i] != null && map.TryGetValue(copies[i], out var item))
								copies[i] = item;
						field.SetValue(component, copies);
					}
				}
		}

		internal Object ShallowCopy() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.AddToScene(this);
		}

		GameObject() { }

		public Transform transform => (Transform)components[0];

		public bool active { get => activeSelf; set => activeSelf = value; }

		/// <summary>
		/// Sends no OnEnable or OnDisable, unlike Unity's SetActive.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public void SetActiveRecursively(bool value)
		{
			activeSelf = value;
			foreach (var child in transform.children)
				child.gameObject.SetActiveRecursively(value);
		}

		/// <summary>
		/// Checks only the object's own flag, so a child of an inactive parent is still found;
		/// Unity finds only objects active in the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name && o.activeSelf);

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		// Used by the example to build its scenes, as the Unity editor would.
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A message that no behaviour takes is dropped silently; Unity's SendMessage logs an error
		/// by default.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour behaviour && behaviour.enabled && active)
					Engine.Send(behaviour, methodName, value);
		}

		public Camera camera => GetComponent<Camera>();
		public Light light => GetComponent<Light>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject { name = original.name, activeSelf = original.activeSelf };
			map[original] = copy;
			foreach (var component in original.components)
			{
				var made = (Component)component.ShallowCopy();
				made.gameObject = copy;
				if (made is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add(made);
				map[component] = made;
			}
			var transform = copy.transform;
			transform.children = new List<Transform>();
			transform.parent = parent;
			parent?.children.Add(transform);
			foreach (var child in original.transform.children)
				Copy(child.gameObject, transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Transform transform => gameObject.transform;

		public bool active { get => gameObject.active; set => gameObject.active = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Camera camera => gameObject.camera;
		public Light light => gameObject.light;
		public AudioSource audio => gameObject.audio;
		public ParticleSystem particleSystem => gameObject.particleSystem;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (gameObject != null && gameObject.inScene && gameObject.active)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		// Used by the example to build its scenes; the child keeps its world pose.
		public void SetParent(Transform value)
		{
			var worldPosition = position;
			var worldRotation = rotation;
			parent?.children.Remove(this);
			parent = value;
			value?.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

		public Vector3 localEulerAngles => localRotation.eulerAngles;

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 right => rotation * Vector3.right;

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}
