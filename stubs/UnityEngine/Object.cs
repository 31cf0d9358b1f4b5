// Stand-in for the Unity engine's object model: objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied in this stub, and passing a component fails the
			// cast. Unity's Instantiate also takes a component and returns the matching component
			// on the copy.
			GameObject copy = ((GameObject)(Object)original).Copy();
			copy.transform.SetParent(null, true);
			return (T)(Object)copy;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			Transform transform = ((GameObject)(Object)copy).transform;
			transform.position = position;
			transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private bool active = true;
		public string tag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Host.roots.Add(this);
			foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
			{
				AddComponent(type);
			}
		}

		public Transform transform { get; private set; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Only the flag changes here. Unity also calls OnEnable or OnDisable on the object's
			// behaviours when its active state changes.
			active = value;
		}

		public bool CompareTag(string value) => tag == value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null) { AddComponent(required.type); }
			}
			return Attach((Component)Activator.CreateInstance(type));
		}

		internal void SendMessage(string method, object argument = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				Host.Send(behaviour, method, argument);
			}
		}

		private Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is Transform t) { transform = t; }
			if (component is MonoBehaviour behaviour) { Host.behaviours.Add(behaviour); }
			if (component is Collider collider) { Host.colliders.Add(collider); }
			return component;
		}

		/// <summary>A copy with its children and components, each component a field-by-field copy.</summary>
		internal GameObject Copy()
		{
			GameObject copy = (GameObject)MemberwiseClone();
			copy.name = name + "(Clone)";
			copy.components = new List<Component>();
			foreach (Component component in components)
			{
				copy.Attach(component.Copy());
			}
			copy.transform.children = new List<Transform>();
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy().transform.SetParent(copy.transform, false);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) { Host.coroutines.Add(routine); }
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>The parent's position plus localPosition; rotation and scale don't enter it.</summary>
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>
		/// The world rotation here is just the local one. Unity combines it with every parent's
		/// rotation.
		/// </summary>
		public Quaternion rotation { get => localRotation; set => localRotation = value; }
		public Transform parent => parentTransform;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parentTransform == null) { Host.roots.Remove(gameObject); }
			else { parentTransform.children.Remove(this); }
			parentTransform = parent;
			if (parent == null) { Host.roots.Add(gameObject); }
			else { parent.children.Add(this); }
			if (worldPositionStays) { position = world; }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
