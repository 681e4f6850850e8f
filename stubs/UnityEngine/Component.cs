// Stand-in for Unity 4's components: Component, Behaviour, MonoBehaviour, Transform, Renderer,
// Collider, Rigidbody, Animation and AudioSource, with the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add(new Host.Timer(this, methodName, null, Host.time + time));
		}

		public void StartCoroutine (string methodName) {
			Host.Resume(new Host.Timer(this, null, (IEnumerator)Host.Call(this, methodName), Host.time));
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// A plain field that ignores the parent, so moving a parent leaves its children's
		/// positions as they were, unlike Unity, where position is world space derived through the
		/// parent chain.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
			}
		}

		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		// The stand-in keeps Euler angles: rotating about one axis adds to that axis' angle.
		public void Rotate (Vector3 eulers) {
			eulerAngles = Quaternion.Euler(eulerAngles + eulers).eulerAngles;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		// A path below this transform; finds inactive children too.
		public Transform Find (string name) {
			Transform t = this;
			foreach(string part in name.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if(t == null) return null;
			}
			return t;
		}

		public Transform FindChild (string name) {
			return Find(name);
		}
	}

	public class Material : Object {
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture (string propertyName, Texture texture) {
			textures[propertyName] = texture;
		}

		public Texture GetTexture (string propertyName) {
			Texture texture;
			textures.TryGetValue(propertyName, out texture);
			return texture;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material sharedMaterial { get { return materials[0]; } }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	// No clips run here: the animation that was last played stays playing until Stop.
	public class Animation : Behaviour {
		internal string playing;

		/// <summary>
		/// Always returns true, even for a clip name the object does not have, unlike Unity, which
		/// returns false when the animation cannot be played.
		/// </summary>
		public bool Play (string animation) {
			playing = animation;
			return true;
		}

		public void Stop () {
			playing = null;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool mute;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, with no clip needed, unlike Unity, where it turns false
		/// once the clip ends.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}
