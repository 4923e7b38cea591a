// Stand-in for the engine (UnityEngine), not the engine itself: a scene of named objects with a
// transform and an optional renderer, enough for gunpowder.cs to run outside the engine.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static float Distance (Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
		
		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}
	
	public class Transform {
		public Vector3 position { get; set; }
	}
	
	public class Renderer {
		public bool enabled { get; set; } = true;
	}
	
	public class GameObject {
		static readonly List<GameObject> scene = new List<GameObject>();
		
		public string name { get; set; }
		
		public Transform transform { get; } = new Transform();
		
		public Renderer renderer { get; set; }
		
		public GameObject (string name) {
			this.name = name;
			scene.Add(this);
		}
		
		public static GameObject Find (string name) {
			return scene.Find(gameObject => gameObject.name == name);
		}
	}
	
	public class MonoBehaviour {
	}
	
	public static class Debug {
		public static void LogError (object message) {
			Console.Error.WriteLine(message);
		}
	}
}
