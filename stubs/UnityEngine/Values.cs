// Plain stand-in for the Unity engine, which no registry serves: the value types and the random
// numbers that src/*.cs use.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		
		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Rect {
		public float x, y, width, height;
		
		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;
		
		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		
		public static Color black => new Color(0, 0, 0, 1);
		public static Color clear => new Color(0, 0, 0, 0);
		
		public static Color Lerp(Color from, Color to, float t){
			t = Math.Clamp(t, 0, 1);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	/// <summary>
	/// Unity's KeyCode has many more keys; this stub has only these six, so only they parse as
	/// typed keys.
	/// </summary>
	public enum KeyCode { Q, A, Z, W, S, X }

	public static class Screen {
		/// <summary>
		/// Unity reports the real display size; this stub fixes it at 640 by 480.
		/// </summary>
		public static int width = 640, height = 480;
	}

	public static class Random {
		static System.Random source = new System.Random();
		
		// max is exclusive.
		public static int Range(int min, int max) => source.Next(min, max);
	}
}
