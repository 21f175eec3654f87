// The start: does the host's part that Unity's scenes and editor do. It builds each level in code
// (Levels.cs) and runs frames with the input typed on standard input, one command a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
	
	// Game time of one frame, in seconds.
	const float step = 0.05f;
	static TextWriter output = Console.Out;
	
	public static void Main(){
		Run(Console.In, Console.Out);
	}
	
	// Plays the commands read from input until it ends or the game quits.
	public static void Run(TextReader input, TextWriter writer){
		Start(writer);
		string line;
		while (!Application.quit && (line = input.ReadLine()) != null){
			Command(line);
		}
	}
	
	// Starts the game on "menu"; levels loaded and clips played are told to writer.
	public static void Start(TextWriter writer){
		output = writer;
		AudioSource.started = clip => output.WriteLine("sound " + clip.name);
		Application.Begin(level => {
			output.WriteLine("level " + level);
			Levels.Build(level);
		}, "menu");
	}
	
	public static void Command(string line){
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		GameObject[] named = Find(argument);
		KeyCode key;
		int count;
		float seconds;
		
		if ((words[0] == "press" || words[0] == "release") && Enum.TryParse(argument, out key) && Enum.IsDefined(key)){
			Frame(words[0] == "press" ? key : null, words[0] == "release" ? key : null);
		}
		else if (words[0] == "click" && named.Length > 0){
			Input.mousePosition = named[0].transform.position;
			Frame(mouse: true);
			Frame();
		}
		else if (words[0] == "scroll" && int.TryParse(argument, out count)){
			for (int i = 0; i < Math.Abs(count); i++){
				Frame(scroll: Math.Sign(count));
			}
		}
		else if (words[0] == "wait" && float.TryParse(argument, CultureInfo.InvariantCulture, out seconds)){
			for (int i = (int) Math.Round(seconds / step); i > 0; i--){
				Frame();
			}
		}
		else if (words[0] == "show" && named.Length > 0){
			foreach (GameObject o in named){
				output.WriteLine(Describe(o));
			}
		}
		else if (words[0] != ""){
			output.WriteLine("unknown: " + line.Trim());
		}
	}
	
	// The objects of the scene with that name.
	public static GameObject[] Find(string name) => GameObject.scene.Where(o => o.name == name).ToArray();
	
	static void Frame(KeyCode? down = null, KeyCode? up = null, bool mouse = false, float scroll = 0){
		Input.keyDown = down;
		Input.keyUp = up;
		Input.mouseDown = Input.mouseHeld = mouse;
		Input.mouseScrollDelta = new Vector3(0, scroll, 0);
		Application.Frame(step);
	}
	
	static string Describe(GameObject o){
		Vector3 p = o.transform.position;
		string line = string.Format(CultureInfo.InvariantCulture, "{0} {1} at ({2:0.###}, {3:0.###}, {4:0.###})",
			o.name, o.activeInHierarchy ? "active" : "inactive", p.x, p.y, p.z);
		if (o.GetComponent<TextMesh>() is TextMesh text){
			line += " text \"" + text.text + "\"";
		}
		if (o.GetComponent<MeshRenderer>()?.material is Material material){
			line += " material " + material.name;
		}
		if (o.GetComponent<GUITexture>() is GUITexture overlay){
			line += " overlay " + (overlay.enabled ? "on" : "off");
		}
		if (o.GetComponent<Camera>() is Camera camera){
			line += " fov " + camera.fieldOfView.ToString(CultureInfo.InvariantCulture);
		}
		if (o.GetComponent<ParticleEmitter>() is ParticleEmitter emitter){
			line += emitter.emit ? " emitting" : " idle";
		}
		return line;
	}
}
