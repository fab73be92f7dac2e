// A stand-in for the Unity engine: only the members that src/GameScript.cs and example/ call.
// Nothing is rendered; GUILayout keeps the text that one OnGUI call draws.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour {
		public Transform transform = new Transform();
		
		public static void print(object message) {
			System.Console.Error.WriteLine(message);
		}
		
		public void SendMessage(string name) {
			GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}
	
	public class GameObject {
		public Transform transform = new Transform();
		public Renderer renderer = new Renderer();
	}
	
	public class Renderer {
		public bool enabled = true;
	}
	
	public class Transform {
		public Vector3 position;
		public Transform parent;
	}
	
	public struct Vector3 {
		public float x, y, z;
		
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x+b.x, a.y+b.y, a.z+b.z);
		}
		
		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x-b.x, a.y-b.y, a.z-b.z);
		}
		
		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x*d, a.y*d, a.z*d);
		}
		
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a+(b-a)*t;
		}
		
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}
	
	// Nothing is drawn, so colours and rectangles keep no values.
	public struct Color {
		public Color(float r, float g, float b, float a) {
		}
	}
	
	public struct Rect {
		public Rect(float x, float y, float width, float height) {
		}
	}
	
	public class Texture2D {
	}
	
	public static class GUI {
		public static Color color;
		
		public static void DrawTexture(Rect position, Texture2D image) {
		}
	}
	
	public static class Screen {
		public const int width = 800, height = 600;
	}
	
	public static class Random {
		static System.Random rng = new System.Random();
		
		public static int Range(int min, int max) {
			return rng.Next(min, max);
		}
	}
	
	public static class GUILayout {
		// What the current OnGUI call draws, a line each, and the text of the button clicked in it.
		public static List<string> lines = new List<string>();
		public static string clicked;
		
		public static void Label(string text) {
			lines.Add(text);
		}
		
		public static bool Button(string text) {
			lines.Add("["+text+"]");
			return text == clicked;
		}
	}
}
