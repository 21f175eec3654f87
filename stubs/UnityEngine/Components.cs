// Plain stand-in for the Unity engine, which no registry serves: the built-in components that
// src/*.cs use. Nothing is drawn and no sound is heard; each keeps the state the scripts read.
using System;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		
		// Screen x and y are taken as world x and y; the camera's orientation is ignored.
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
		
		public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		// The start hears of each clip that starts to play.
		public static Action<AudioClip> started;
		
		public AudioClip clip;
		double end_time;
		
		public bool isPlaying => Time.unscaled_time < end_time;
		
		public void Play(){
			if (clip != null){
				end_time = Time.unscaled_time + clip.length;
				started?.Invoke(clip);
			}
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Material : Object {
	}

	public class MeshRenderer : Component {
		public Material material;
	}

	public class Light : Behaviour {
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
	}

	public class GUITexture : Behaviour {
		public Color color;
		public Rect pixelInset;
	}
}
