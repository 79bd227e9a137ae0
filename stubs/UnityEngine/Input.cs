// Plain stand-in for the Unity engine's screen, camera, time and input, not the engine: the host
// (the example or a test) sets the touch, the pointer and the button.
using System;

namespace UnityEngine
{
    // A class, not a static one, since scripts declare fields of this type.
    public class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        // An orthographic camera at its transform.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float high = 2 * orthographicSize;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width - 0.5f) * high * aspect,
                c.y + (position.y / Screen.height - 0.5f) * high, c.z + position.z);
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool touching;
        static Touch touch;
        static bool held;
        static Collider2D dragged;

        public static int touchCount
        {
            get { return touching ? 1 : 0; }
        }

        // Throws while no finger is down, as the engine does.
        public static Touch GetTouch(int index)
        {
            if (!touching)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return touch;
        }

        // Puts a finger down at, or moves it to, a screen pixel; a touch also moves the pointer.
        public static void SetTouch(float x, float y)
        {
            if (!touching)
            {
                touching = true;
                touch.phase = TouchPhase.Began;
            }
            touch.position = new Vector2(x, y);
            mousePosition = new Vector3(x, y, 0);
        }

        public static void Lift()
        {
            touch.phase = TouchPhase.Ended;
        }

        // OnMouseDrag goes to the object whose collider was under the pointer when the button went down.
        public static void Press()
        {
            held = true;
            // Mouse events need a camera, and only the game scene has one.
            if (Camera.main != null)
            {
                dragged = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePosition), Vector2.zero).collider;
            }
        }

        public static void Release()
        {
            held = false;
            dragged = null;
        }

        internal static void Drag()
        {
            if (held && dragged != null)
            {
                Engine.Send(dragged.gameObject, "OnMouseDrag", null);
            }
        }

        internal static void EndFrame()
        {
            if (touch.phase == TouchPhase.Ended)
            {
                touching = false;
            }
            touch.phase = TouchPhase.Moved;
        }
    }
}
