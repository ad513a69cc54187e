// Stand-in for what the scripts use of Unity's immediate-mode GUI, screen and input (Rect, Color,
// TextAnchor, GUIStyle, GUI.Button, Screen, Input); Unity is served by no registry. GUI.Button keeps
// each button of the frame and answers the host's tap, which Player hands it.
using System.Collections.Generic;

namespace UnityEngine
{
    public record struct Rect(float x, float y, float width, float height);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        // The buttons drawn in the last frame, with their images.
        public static readonly List<(Rect rect, Texture2D image)> drawn = new List<(Rect, Texture2D)>();
        internal static (float x, float y)? tap;

        // True for the first button of the frame that holds the tap; the tap is then used up, as an
        // event used in Unity's IMGUI, so a later, overlapping button does not get it.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add((position, style.normal.background));
            if (tap is (float x, float y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height)
            {
                tap = null;
                return true;
            }
            return false;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        // There is no keyboard here.
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }
}

namespace UnityEngine.UI
{
}
