// Builds each level's objects in code with the real scripts of src/ and sets their public fields
// as Unity's Inspector would. Art and sound are blank placeholders; objects that are clicked carry
// a BoxCollider and stand apart from each other.
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Build receives each level name that Program's Application.Begin callback loads, after the scene
/// has been cleared, so every call starts from an empty scene.
/// </summary>
static class Levels {
	
	public static void Build(string level){
		// Every level gets this camera first; clicks go through Camera.main, which is found by the
		// MainCamera tag.
		GameObject camera = Make("Main Camera", 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		
		// A name matching no case builds only the camera.
		switch (level){
			case "menu":
				Button("Iniciar", 0, 2).AddComponent<IniciarScript>();
				Button("Instrucoes", 0, 1).AddComponent<InstructionScript>();
				Button("Creditos", 0, 0).AddComponent<CreditsScript>();
				Button("Sair", 0, -1).AddComponent<SairScript>();
				// The light starts two units from its pivot, the radius it keeps as it circles.
				Make("Light", 12, 0).AddComponent<MenuLightScript>().pivot_point = Make("Pivot", 10, 0);
				break;
			case "instructions1":
				Button("Back", 0, -3).AddComponent<BackScript>();
				Make("Light", 0, 3).AddComponent<IntructionLightScript>();
				break;
			case "instructions2":
				Button("Skip", 0, -3).AddComponent<SkipScript>();
				Make("Light", 0, 3).AddComponent<IntructionLightScript>();
				break;
			case "credits":
				Button("Back", 0, -3).AddComponent<BackCreditsScript>();
				break;
			case "main":
				BuildMain(camera);
				break;
		}
	}
	
	static void BuildMain(GameObject camera){
		GameObject system = Make("System");
		system.tag = "system";
		GameManager game_manager = system.AddComponent<GameManager>();
		
		GameObject friend = Make("Friend");
		friend.AddComponent<AudioSource>();
		PlayerFriednScript pf = friend.AddComponent<PlayerFriednScript>();
		pf.game_manager = game_manager;
		// Every public AudioClip[] field of the script gets three blank clips named after the
		// field. A field named hints gets "hints 0", "hints 1" and "hints 2", and playing one
		// prints "sound hints 1". Fields of other types are left alone.
		foreach (FieldInfo field in typeof(PlayerFriednScript).GetFields().Where(f => f.FieldType == typeof(AudioClip[]))){
			field.SetValue(pf, Enumerable.Range(0, 3).Select(i => Clip(field.Name + " " + i)).ToArray());
		}
		
		GameObject bomb = Make("Bomb");
		bomb.AddComponent<AudioSource>().clip = Clip("cut");
		BombScript bomb_script = bomb.AddComponent<BombScript>();
		bomb.AddComponent<CableMangementScript>();
		// The lowercase "bomb" child holds the sparks at x -1, 0 and 1, two units up, and the
		// smoke trail, which starts inactive.
		GameObject body = Make("bomb", parent: bomb);
		for (int i = 0; i < 3; i++){
			GameObject spark = Make("Sparks", i - 1, 2, 0, body);
			spark.tag = "particle";
			spark.AddComponent<ParticleEmitter>();
		}
		GameObject smoke = Make("Smoke Trail", 0, 2, 0, body);
		smoke.AddComponent<ParticleEmitter>();
		smoke.SetActive(false);
		
		GameObject[] cables = new GameObject[9];
		for (int i = 0; i < 9; i++){
			// Cables cable1 to cable9 sit one unit apart at x -4 to 4, so cable5 is at x 0. Each
			// has two halves with 0.5 boxes at y 0.25 and -0.25. Both boxes hold y 0, and all lie
			// at z 0, so clicking a cable's position hits its "_1" half, which comes first in
			// scene order.
			cables[i] = Make("cable" + (i + 1), i - 4, 0, 0, bomb);
			cables[i].AddComponent<CordScript>();
			for (int half = 1; half <= 2; half++){
				GameObject piece = Make(cables[i].name + "_" + half, 0, half == 1 ? 0.25f : -0.25f, 0, cables[i]);
				piece.tag = "cable";
				piece.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
			}
		}
		
		GameObject buttons = Make("Buttons", 0, -2, 0, bomb);
		buttons.AddComponent<AudioSource>().clip = Clip("click");
		ButtonsControlScript control = buttons.AddComponent<ButtonsControlScript>();
		// One button per letter, in the same order as the KeyCode members, at x -2.5 to 2.5. Each
		// gets a "<letter> model" child at its origin.
		control.buttons = "QAZWSX".Select((key, i) => Make(key.ToString(), i - 2.5f, 0, 0, buttons)).ToArray();
		for (int i = 0; i < 6; i++){
			Make(control.buttons[i].name + " model", 0, 0, 0, control.buttons[i]);
			// Only Q, A and Z get a ButtonScript, each tied to three cables in turn. For i 1,
			// Skip(3).Take(3) gives cable4 to cable6.
			if (i < 3){
				control.buttons[i].AddComponent<ButtonScript>().related_cord = cables.Skip(3 * i).Take(3).ToArray();
			}
		}
		
		// The save lamps sit at x -3 and the explosive ones at x 2, three units up.
		bomb_script.save = Leds("Save LEDs", "save", "green", -3, bomb, game_manager);
		bomb_script.explosive = Leds("Explosive LEDs", "explosive", "red", 2, bomb, game_manager);
		
		game_manager.bomb = bomb_script;
		game_manager.show_time = Make("Clock", 0, 4).AddComponent<TextMesh>();
		game_manager.time_zones = new float[] {30, 60, 90};
		game_manager.win = Make("Win", 0, 1, -1);
		game_manager.loose = Make("Loose", 0, 1, -1);
		game_manager.win.SetActive(false);
		game_manager.loose.SetActive(false);
		game_manager.pf = pf;
		
		GameObject player_object = Make("Player");
		// The GUITexture shares Player's object, which is where Component.guiTexture looks for it.
		player_object.AddComponent<GUITexture>();
		Player player = player_object.AddComponent<Player>();
		player.bomb = bomb_script;
		player.pf = pf;
		
		// The script goes on the camera made in Build, so it shares the Camera and the MainCamera
		// tag.
		CameraScript camera_script = camera.AddComponent<CameraScript>();
		camera_script.pivot_point = bomb.transform;
		camera_script.game_manager = game_manager;
		
		GameObject pause = Button("Pause", -6, -4);
		pause.AddComponent<TextMesh>().text = "Pause";
		PauseScript pause_script = pause.AddComponent<PauseScript>();
		pause_script.game_manager = game_manager;
		pause_script.pf = pf;
		// "Paused" is a child of the Pause button and starts inactive.
		Make("Paused", 0, 0, 0, pause).SetActive(false);
		
		Button("Menu", 6, -4).AddComponent<MenuScript>();
		Make("Scissors").AddComponent<ScisorScript>();
	}
	
	/// <summary>
	/// The position is local to parent; a null parent leaves the object at the root. The GameObject
	/// constructor adds it to the scene, so Find and Raycast see it at once.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null){
		GameObject made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}
	
	/// <summary>
	/// Each box is 2 wide and 0.8 high around the position. Menu buttons one unit apart in y leave
	/// a 0.2 gap, so a click never falls on two boxes.
	/// </summary>
	static GameObject Button(string name, float x, float y){
		GameObject button = Make(name, x, y);
		button.AddComponent<BoxCollider>().size = new Vector3(2, 0.8f, 1);
		return button;
	}
	
	// A blank clip, two seconds long.
	static AudioClip Clip(string name) => new AudioClip { name = name, length = 2 };
	
	/// <summary>
	/// Makes lamps lamp1 to lamp3 one unit apart under the group, each with a MeshRenderer whose
	/// material starts null. show prints no material for a lamp until one is set.
	/// </summary>
	static LedScript Leds(string name, string lamp, string color, float x, GameObject bomb, GameManager game_manager){
		GameObject leds = Make(name, x, 3, 0, bomb);
		LedScript script = leds.AddComponent<LedScript>();
		script.game_manager = game_manager;
		script.led_color = new Material { name = color };
		script.led = Enumerable.Range(1, 3).Select(i => Make(lamp + i, i - 1, 0, 0, leds)).ToArray();
		foreach (GameObject led in script.led){
			led.AddComponent<MeshRenderer>();
		}
		return script;
	}
}
