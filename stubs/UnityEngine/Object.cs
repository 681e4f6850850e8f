// Stand-in for Unity 4's UnityEngine.Object and GameObject: only what the game's scripts call.
// Objects live in Host's scene list; Find sees active objects only, as Unity's does.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString () {
			return name + " (" + GetType().FullName + ")";
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Unlike Unity, which copies the original's components and children, this stub makes a
			// new object that has only a Transform and the original's name plus "(Clone)".
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The scripts of this type on active objects.
		public static Object[] FindObjectsOfType (System.Type type) {
			List<Object> found = new List<Object>();
			foreach(GameObject go in Host.objects) {
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components) {
					if(type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			return found.ToArray();
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject;
			if(go == null) go = ((Component)target).gameObject;
			go.keptOnLoad = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		internal bool destroyed;
		bool active = true;

		public GameObject (string name) : this(name, true) {}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			AddComponent(typeof(Transform));
			if(inScene) Host.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			if(value) Host.Wake(this);
		}

		public T GetComponent<T> () where T : Component {
			foreach(Component c in components) {
				if(c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (System.Type type) {
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Host.Wake(this);
			return c;
		}

		// Calls the method on every script of this object, as Unity's SendMessage does.
		public void SendMessage (string methodName, object value = null) {
			// With no method of that name on any component, this stub does nothing, whereas
			// Unity's SendMessage by default logs an error that the message had no receiver.
			foreach(Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		public static GameObject Find (string name) {
			string[] parts = name.Split('/');
			foreach(GameObject go in Host.objects) {
				if(go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while(i > 0 && t.parent != null && t.parent.name == parts[i - 1]) {
					t = t.parent;
					i--;
				}
				if(i == 0) return go;
			}
			return null;
		}
	}
}
