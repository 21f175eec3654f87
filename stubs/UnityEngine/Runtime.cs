// Plain stand-in for the Unity engine, which no registry serves: input, time, level loading, the
// pointer's raycast and the frame that calls the scripts. The start sets the input and the
// level builder and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	// This frame's input, which the start sets before each frame.
	public static class Input {
		public static KeyCode? keyDown, keyUp;
		public static bool mouseDown, mouseHeld;
		public static Vector3 mousePosition, mouseScrollDelta;
		
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
	}

	public static class Time {
		// Game time advances by the frame step times timeScale; the unscaled time, by which sounds
		// play, by the step alone.
		internal static double game_time, unscaled_time;
		public static float time => (float) game_time;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Physics {
		// Screen x and y are world x and y: the hit is the nearest box, by z, that holds the point.
		public static bool Raycast(Ray ray, out RaycastHit hit){
			hit = new RaycastHit();
			foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy).OrderBy(o => o.transform.position.z)){
				BoxCollider box = o.GetComponent<BoxCollider>();
				Vector3 p = o.transform.position;
				if (box != null && Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= box.size.y / 2){
					hit.transform = o.transform;
					return true;
				}
			}
			return false;
		}
	}

	public static class Application {
		static Action<string> levels;
		static string pending;
		public static bool quit { get; private set; }
		
		public static void LoadLevel(string name){
			pending = name;
		}
		
		public static void Quit(){
			quit = true;
		}
		
		// Starts the program anew: levels builds a level's objects from its name.
		public static void Begin(Action<string> levels, string first){
			Application.levels = levels;
			Time.game_time = Time.unscaled_time = 0;
			Time.timeScale = 1;
			quit = false;
			Load(first);
		}
		
		// Replaces every object of the scene with the level's objects.
		static void Load(string name){
			pending = null;
			GameObject.scene.Clear();
			levels(name);
		}
		
		// One frame, as Unity calls the scripts.
		public static void Frame(float step){
			Time.deltaTime = step * Time.timeScale;
			Time.game_time += Time.deltaTime;
			Time.unscaled_time += step;
			foreach (MonoBehaviour script in Live()){
				if (!script.awoken){
					script.awoken = true;
					script.Send("Awake");
				}
			}
			foreach (MonoBehaviour script in Live()){
				if (script.enabled && !script.started){
					script.started = true;
					script.Send("Start");
				}
			}
			RaycastHit hit;
			if (Input.mouseDown && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
				foreach (MonoBehaviour script in hit.transform.gameObject.components.OfType<MonoBehaviour>().ToList()){
					script.Send("OnMouseDown");
				}
			}
			foreach (MonoBehaviour script in Live()){
				if (script.enabled){
					script.Send("Update");
				}
			}
			if (pending != null){
				Load(pending);
			}
		}
		
		// The scripts of the scene, each given while its object is active.
		static IEnumerable<MonoBehaviour> Live(){
			foreach (MonoBehaviour script in GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()){
				if (script.gameObject.activeInHierarchy){
					yield return script;
				}
			}
		}
	}
}
