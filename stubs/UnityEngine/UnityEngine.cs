// A stand-in for the Unity engine: only what the scripts call. It renders nothing: the host paints
// Camera.main.screen and plays frames with MonoBehaviour.PlayFrame, as Unity's player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        /// <summary>
        /// Does nothing in this stub; in Unity it keeps the object alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }
    public class GameObject : Object {
        private readonly List<Component> components = new List<Component>();
        public GameObject() { AddComponent<Transform>(); }
        public Transform transform => GetComponent<Transform>();
        public Renderer renderer => GetComponent<Renderer>();
        /// <summary>
        /// Adding a RectTransform here puts it beside the Transform the constructor made, so
        /// transform still returns that plain Transform; in Unity the RectTransform replaces it and
        /// transform returns it.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    }
    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }
    public class Transform : Component { public Vector3 position, localEulerAngles, localScale = new Vector3(1f, 1f, 1f); }
    public class RectTransform : Transform { public Vector2 anchoredPosition; }
    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour {
        private class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public float wait; public bool stopped; }
        private const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        public MonoBehaviour() { unstarted.Add(this); }
        // One frame of the player: Start on each new behaviour, then every coroutine that is due.
        public static void PlayFrame(float deltaTime) {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in unstarted.ToArray()) {
                unstarted.Remove(b);
                b.GetType().GetMethod("Start", AnyMethod)?.Invoke(b, null);
            }
            foreach (Routine r in routines.ToArray()) {
                if (!r.stopped && (r.wait -= deltaTime) <= 0f) Resume(r);
            }
        }
        public void StartCoroutine(IEnumerator routine) { Resume(new Routine { owner = this, body = routine }); }
        public void StartCoroutine(string methodName) {
            Resume(new Routine { owner = this, name = methodName, body = (IEnumerator)GetType().GetMethod(methodName, AnyMethod).Invoke(this, null) });
        }
        public void StopCoroutine(string methodName) { Stop(r => r.owner == this && r.name == methodName); }
        public void StopAllCoroutines() { Stop(r => r.owner == this); }
        private static void Stop(Predicate<Routine> match) { routines.FindAll(match).ForEach(r => r.stopped = true); routines.RemoveAll(match); }
        private static void Resume(Routine r) {
            if (!routines.Contains(r)) routines.Add(r);
            // Any yield other than WaitForSeconds, WaitForEndOfFrame included, waits until the
            // next PlayFrame in this stub, whereas Unity resumes after WaitForEndOfFrame at the
            // end of the same frame.
            if (r.body.MoveNext() && !r.stopped) r.wait = (r.body.Current as WaitForSeconds)?.seconds ?? 0f;
            else routines.Remove(r);
        }
    }
    public class WaitForSeconds { public readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForEndOfFrame { }
    public class HideInInspector : Attribute { }
    public static class Time { public static float deltaTime; }
    public class Renderer : Component { public Material material = new Material(); }
    public class Material { public Color color = Color.white; }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public record struct Color(float r, float g, float b, float a) {
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color yellow => new Color(1f, 1f, 0f, 1f);
    }
    public static class Mathf { public static float Round(float f) => MathF.Round(f); }
    public record struct Vector2(float x, float y);
    public record struct Vector3(float x, float y, float z) {
        // Turns from a toward b while the length goes linearly; blends straight where there is no angle to turn through.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
            double s = Math.Clamp(t, 0f, 1f), la = Length(a), lb = Length(b);
            double angle = la * lb == 0 ? 0 : Math.Acos(Math.Clamp(Dot(a, b) / (la * lb), -1, 1)), sin = Math.Sin(angle);
            if (sin < 1e-6) return Lerp(a, b, t);
            double length = (1 - s) * la + s * lb;
            return Mix(a, length * Math.Sin((1 - s) * angle) / (sin * la), b, length * Math.Sin(s * angle) / (sin * lb));
        }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { double s = Math.Clamp(t, 0f, 1f); return Mix(a, 1 - s, b, s); }
        private static double Dot(Vector3 a, Vector3 b) => (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z;
        private static double Length(Vector3 v) => Math.Sqrt(Dot(v, v));
        private static Vector3 Mix(Vector3 a, double wa, Vector3 b, double wb) => new Vector3((float)(a.x * wa + b.x * wb), (float)(a.y * wa + b.y * wb), (float)(a.z * wa + b.z * wb));
    }
    public record struct Rect(float x, float y, float width, float height);
    public class Camera {
        public static Camera main;
        public readonly int pixelWidth, pixelHeight;
        public readonly Texture2D screen;
        public Camera(int width, int height) { pixelWidth = width; pixelHeight = height; screen = new Texture2D(width, height); }
    }
    public class Texture2D {
        private readonly int width, height;
        private readonly Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && x < width && y >= 0 && y < height) pixels[y * width + x] = color; }
        /// <summary>
        /// Copies from Camera.main.screen in this stub, whereas Unity reads from the active render
        /// target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) {
            for (int y = 0; y < source.height; y++)
                for (int x = 0; x < source.width; x++) SetPixel(destX + x, destY + y, Camera.main.screen.GetPixel((int)source.x + x, (int)source.y + y));
        }
    }
}
namespace UnityEngine.UI {
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text; }
}
