// Unity 引擎的替身（引擎本身不重建）：只有这些脚本调用的成员，让它们能在一个控制台程序里运行。
// A plain stand-in for the Unity engine, which is not rebuilt: only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		//复制一个物体，带着同样的组件
		public static Object Instantiate(Object original) {
			// Unlike Unity, which copies the whole hierarchy and its component values, this makes
			// fresh components of the same types and copies no children, transform values or
			// fields.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.layer = source.layer;
			foreach (Component component in source.components) {
				if (!(component is Transform)) {
					clone.AddComponent(component.GetType());
				}
			}
			return clone;
		}

		//销毁物体：它离开父节点
		public static void Destroy(Object obj) {
			((GameObject)obj).transform.parent = null;
		}
	}

	public class GameObject : Object {
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		//像引擎一样，加上组件后调用它的 Awake 和 OnEnable
		internal Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			foreach (string message in new string[] { "Awake", "OnEnable" }) {
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(component, null);
				}
			}
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			// Unlike Unity's parent setter, which keeps the world position by adjusting local
			// values, this leaves the local values as they are.
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 one {
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 operator *(Vector3 v, float d) {
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity {
			get {
				Quaternion q = new Quaternion();
				q.w = 1;
				return q;
			}
		}
	}

	public class Animator : Component {
		//收到的触发器，按先后
		public List<string> triggers = new List<string>();

		public void SetTrigger(string name) {
			triggers.Add(name);
		}
	}

	public static class Resources {
		//游戏的美术不在这里：给一个以路径最后一段命名、像模型预制体一样带 Animator 的空白物体
		public static Object Load(string path) {
			// Never gives null, unlike Unity, which returns null when no asset is at the path.
			GameObject placeholder = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			placeholder.AddComponent<Animator>();
			return placeholder;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}
	}

	//存在内存里
	public static class PlayerPrefs {
		private static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Does nothing, unlike Unity, which writes the values to disk.
		/// </summary>
		public static void Save() {
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu : Attribute {
		public readonly string menuItem;

		public ContextMenu(string itemName) {
			menuItem = itemName;
		}
	}
}
