// Stand-in for the Unity engine: immediate-mode GUI that draws nothing but records every call of the frame.
// GUI space has its origin top-left.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name { get; set; } = string.Empty;
        public int fontSize { get; set; }
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];
    }

    public static class GUI
    {
        /// <summary>One GUI call: its kind, rect, text or texture name, and style name.</summary>
        public record Call(string Kind, Rect Rect, string Content, string Style)
        {
            public override string ToString() => $"{Kind} {Rect} \"{Content}\" style={Style}";
        }

        static List<Call> building = new List<Call>();
        static bool used;
        /// <summary>The calls of the last frame's OnGUI pass.</summary>
        public static IReadOnlyList<Call> Calls { get; private set; } = new List<Call>();
        public static GUISkin skin { get; set; }
        public static Color color { get; set; } = Color.white;

        internal static void Begin()
        {
            Calls = building = new List<Call>();
            used = false;
        }

        static void Record(string kind, Rect rect, string content, GUIStyle style) => building.Add(new Call(kind, rect, content, style?.name ?? "none"));

        public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", position, image?.name ?? "null", null);
        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style);

        /// <summary>True when this frame's mouse release lies in position; one release presses one button.</summary>
        public static bool Button(Rect position, string text, GUIStyle style) => Press("Button", position, text, style);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Press("Button", position, image?.name ?? "null", style);
        public static bool Button(Rect position, Texture image) => Press("Button", position, image?.name ?? "null", null);

        static bool Press(string kind, Rect position, string content, GUIStyle style)
        {
            Record(kind, position, content, style);
            if (used || Input.release is not Vector2 at || !position.Contains(at)) return false;
            return used = true;
        }
    }
}
