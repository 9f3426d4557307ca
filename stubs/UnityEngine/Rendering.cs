// Stand-in for Unity's rendering types: nothing is drawn; renderers, sprites and materials keep what they are told.
// Camera.main is the enabled Camera tagged MainCamera. Debug prints; Gizmos and Debug.DrawRay draw nothing.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;

        public void SetTextureOffset(string name, Vector2 offset) { }
    }

    public class Renderer : Behaviour
    {
        [NonSerialized] private Material own;

        public Material material
        {
            get { return own ?? (own = new Material()); }
            set { own = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Behaviour b in Engine.Live())
                {
                    if (b is Camera && b.tag == "MainCamera")
                    {
                        return (Camera)b;
                    }
                }
                return null;
            }
        }
    }

    // Prints to standard output; a line logged again and again in a row is printed once with its count,
    // as the Unity console's Collapse does.
    public static class Debug
    {
        private static string last;
        private static int repeats;

        public static void Log(object message) { Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Print("Error: " + message); }
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }

        public static void Print(string line)
        {
            if (line == last)
            {
                repeats++;
                return;
            }
            Flush();
            Console.WriteLine(line);
            last = line;
        }

        public static void Flush()
        {
            if (repeats > 0)
            {
                Console.WriteLine("(the line above " + repeats + " more times)");
            }
            last = null;
            repeats = 0;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }
}
