// Stand-in for the Unity engine: assets, renderers, sound, the immediate-mode GUI and the UI
// components. It draws nothing and plays no sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public static class Resources
    {
        static Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        /// <summary>The asset of Resources/path.ext beside the program, or null; the same one every time.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (!loaded.TryGetValue((path, typeof(T)), out Object asset))
            {
                string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                string file = Path.GetFileName(path);
                asset = Directory.Exists(folder) && Directory.GetFiles(folder, file + ".*").Any() ? new T { name = file } : null;
                loaded[(path, typeof(T))] = asset;
            }
            return (T)asset;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing here, where Unity's Animator sets the trigger parameter.
        /// </summary>
        public void SetTrigger(string name) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle GetStyle(string styleName) => customStyles.FirstOrDefault(s => s.name == styleName);
    }

    public static class GUI
    {
        public static GUISkin skin;
        /// <summary>
        /// Draws nothing here: it records the position and text in Host.boxes and ignores the
        /// style, where Unity draws the box.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style) => Host.boxes.Add((position, text));
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 600 here, where Unity gives the current screen height in pixels.
        /// </summary>
        public static int height => 600;
    }

    public class Event
    {
        public static Event current { get; } = new Event();

        /// <summary>In GUI coordinates: the origin at the top left.</summary>
        public Vector2 mousePosition => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
