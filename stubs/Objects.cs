// Stand-in for UnityEngine (Unity cannot run here): objects, components and the transform hierarchy, with Unity's names for what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Deep-copies a GameObject into the scene, as "<name>(Clone)" at the position and rotation given.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: the cast throws for a component, which Unity's
			// Instantiate accepts.
			GameObject copy = ((GameObject)original).Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Scene.objects.Add(copy);
			return copy;
		}

		public static void Destroy(Object obj) { Scene.Destroy(obj); }

		public static void Destroy(Object obj, float t) { Scene.later.Add(Tuple.Create(obj, Time.time + t)); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public Transform transform;

		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Scene.All().FirstOrDefault(g => g.name == name); }

		/// <summary>
		/// A tag that no object uses gives an empty array here, whereas Unity throws for a tag not
		/// defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Scene.All().Where(g => g.tag == tag).ToArray(); }

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name) { tag = tag };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
			{
				Component clone = component.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy().transform.SetParent(copy.transform, false);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>
		/// This is a shallow copy, so fields that point at objects in the original still point
		/// there. Unity's Instantiate redirects references inside the copied hierarchy to the copy.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
	}

	// Local position, rotation and scale under an optional parent; position and rotation are world values (parent scale is left out).
	public class Transform : Component
	{
		internal Transform parent;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		/// <summary>
		/// worldPositionStays is ignored and the local values are kept, which Unity does only for
		/// false. The old parent's children list also keeps this transform, unlike Unity.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			this.parent = parent;
			parent.children.Add(this);
		}

		// A path of child names, such as "lAnchor/Plane".
		public Transform Find(string n)
		{
			Transform found = this;
			foreach (string part in n.Split('/'))
			{
				found = found.children.FirstOrDefault(c => c.name == part);
				if (found == null)
					return null;
			}
			return found;
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
	}

	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// This prints the object's name instead of playing any sound.
		/// </summary>
		public void Play() { Console.WriteLine("sound: " + name); }
	}

	public class Renderer : Component
	{
		public Material material;

		// Like Unity's renderer.material, each renderer keeps its own copy.
		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			if (material != null)
				copy.material = new Material { name = material.name, mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		// Meshes carry nothing but a name here: the baked one is named after its object.
		public void BakeMesh(Mesh mesh) { mesh.name = name; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
