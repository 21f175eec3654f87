// Plain stand-in for the Unity engine, which no registry serves: the objects of a scene, their
// components and transforms, with only the members that src/*.cs and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
	}

	public class GameObject : Object {
		// Every object of the loaded level, in the order it was made.
		public static List<GameObject> scene = new List<GameObject>();
		
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		bool active_self = true;
		
		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		
		// An inactive parent hides its children.
		public bool activeInHierarchy => active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		
		public void SetActive(bool value){
			active_self = value;
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		
		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name => gameObject.name;
		public AudioSource audio => GetComponent<AudioSource>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		
		// This object first, then its descendants, depth first.
		public T GetComponentInChildren<T>() where T : class {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++){
				found = transform.GetChild(i).GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		
		// Unity writes it to its log; standard error keeps the program's output readable.
		public static void print(object message){
			Console.Error.WriteLine(message);
		}
		
		// Calls the script's own method of that name, private ones too, as the engine does.
		internal void Send(string method){
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component {
		Transform parent_transform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		
		public Transform parent {
			get => parent_transform;
			set {
				parent_transform?.children.Remove(this);
				parent_transform = value;
				value?.children.Add(this);
			}
		}
		
		public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
		public int childCount => children.Count;
		
		public Transform GetChild(int index) => children[index];
		
		// A direct child only.
		public Transform FindChild(string child) => children.FirstOrDefault(c => c.name == child);
		
		public void Translate(Vector3 translation){
			localPosition += translation;
		}
		
		// Turns the position about the point and axis by the angle in degrees; the orientation
		// is not kept.
		public void RotateAround(Vector3 point, Vector3 axis, float angle){
			double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
			double length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			double kx = axis.x / length, ky = axis.y / length, kz = axis.z / length;
			Vector3 v = position - point;
			double along = (kx * v.x + ky * v.y + kz * v.z) * (1 - cos);
			Vector3 turned = new Vector3(
				(float) (v.x * cos + (ky * v.z - kz * v.y) * sin + kx * along),
				(float) (v.y * cos + (kz * v.x - kx * v.z) * sin + ky * along),
				(float) (v.z * cos + (kx * v.y - ky * v.x) * sin + kz * along));
			localPosition += point + turned - position;
		}
	}
}
