// Plain stand-in for the Unity engine's objects, not the engine: only what the scripts, the example
// and the tests call, with enough behaviour that the scripts run.
using System.Collections.Generic;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        internal virtual bool Gone()
        {
            return destroyed;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool anull = (object)a == null || a.Gone();
            bool bnull = (object)b == null || b.Gone();
            if (anull || bnull)
            {
                return anull && bnull;
            }
            return (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        // An active clone named original.name + "(Clone)", with the same transform and a copy of
        // each component's fields.
        public static GameObject Instantiate(GameObject original)
        {
            // The clone is always active here, even when the original is inactive. Unity gives the
            // clone the original's active state.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                // MemberwiseClone copies fields shallowly, so an array field is shared with the
                // original. Unity's Instantiate gives the clone its own copy of serialized arrays.
                Component field = (Component)c.MemberwiseClone();
                field.gameObject = copy;
                if (field is MonoBehaviour)
                {
                    ((MonoBehaviour)field).started = false;
                }
                copy.components.Add(field);
            }
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject g in Engine.Live())
            {
                T found = g.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is called here. Unity calls Awake when a script is added to an active
            // object.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)c;
                }
            }
            return null;
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here. Unity also sends OnEnable or OnDisable to the object's
            // scripts.
            active = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
        }

        internal override bool Gone()
        {
            return gameObject.destroyed;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Repeat(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }

        public static void print(object message)
        {
            Engine.Log(message.ToString());
        }
    }

    // In 2D only the z angle matters.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation.eulerAngles = value; }
        }

        public Vector3 up
        {
            get
            {
                float a = rotation.eulerAngles.z / Mathf.Rad2Deg;
                return new Vector3(-System.MathF.Sin(a), System.MathF.Cos(a), 0);
            }
        }

        public Vector3 right
        {
            get
            {
                float a = rotation.eulerAngles.z / Mathf.Rad2Deg;
                return new Vector3(System.MathF.Cos(a), System.MathF.Sin(a), 0);
            }
        }
    }
}
