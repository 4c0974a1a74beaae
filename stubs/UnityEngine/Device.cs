// A plain stand-in for Unity's engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static string inputString = "";
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width, height;
        public static Resolution currentResolution;
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Texture : Object
    {
    }

    public class GUIStyle
    {
        public int fontSize;
        public float fixedWidth, fixedHeight;
    }

    public static class GUI
    {
        public static List<string> drawn = new List<string>();

        static void Draw(string kind, string text, Rect position) { drawn.Add(kind + " \"" + text.Replace("\n", "\\n") + "\" " + position); }

        public static void Label(Rect position, string text, GUIStyle style) { Draw("label", text, position); }
        public static void DrawTexture(Rect position, Texture image) { Draw("texture", image.name, position); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button", text, position);
            // Unity measures touch positions from the bottom-left corner and GUI rects from the
            // top-left; this stub compares them directly, so host y counts down from the top.
            return Input.touches.Any(t => t.phase == TouchPhase.Ended && position.Contains(t.position));
        }

        public static string TextArea(Rect position, string text, GUIStyle style)
        {
            text += Input.inputString;
            Draw("textarea", text, position);
            return text;
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { GUI.drawn.Add("area " + screenRect); }
        public static void EndArea() { }
        public static void BeginVertical(string style) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(string style) { GUI.drawn.Add("  row"); }
        public static void EndHorizontal() { }
        public static bool Button(string text, GUIStyle style)
        {
            GUI.drawn[GUI.drawn.Count - 1] += " \"" + text + "\"";
            // Always false in this stub, unlike Unity, which returns true when the button is
            // clicked.
            return false;
        }
    }

    public class AudioSource : Behaviour
    {
        public float length;
        float end;
        public bool isPlaying { get { return Time.time < end; } }
        public void Play()
        {
            end = Time.time + length;
            Application.sounds.Add(gameObject.name);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public class WWW
    {
        static HttpClient client = new HttpClient();
        public string text;
        /// <summary>
        /// Blocks until the reply arrives, unlike Unity's WWW, which loads in the background.
        /// </summary>
        public WWW(string url) { text = client.GetStringAsync(url).GetAwaiter().GetResult(); }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }
}
