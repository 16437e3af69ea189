// Stand-in for the Unity engine, the host program: only the members that the scripts call, plus
// the few that a run needs to see what happened. It draws and loads no real scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies a GameObject into the active scene under the engine's "(Clone)" name.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            return new GameObject(original.name + "(Clone)");
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The objects of the active scene; loading a scene empties it.
        /// </summary>
        internal static readonly List<GameObject> s_Scene = new List<GameObject>();

        private readonly List<Component> m_Components = new List<Component>();

        /// <summary>
        /// An asset, such as a loaded prefab, that belongs to no scene.
        /// </summary>
        internal GameObject()
        {
            transform = AddComponent<Transform>();
        }

        public GameObject(string name) : this()
        {
            this.name = name;
            s_Scene.Add(this);
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            m_Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return m_Components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return s_Scene.FirstOrDefault(go => go.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        private readonly List<Transform> m_Children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => m_Children.Count;

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.m_Children.Remove(this);
            this.parent = parent;
            parent?.m_Children.Add(this);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public int sortingOrder { get; set; }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// Loads the asset at path, without extension and ignoring case, from the Resources folder
        /// beside the program; null when there is none or it is of another type.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories)
                .FirstOrDefault(f => string.Equals(Path.ChangeExtension(Path.GetRelativePath(root, f), null),
                    path, StringComparison.OrdinalIgnoreCase));
            if (file == null)
                return null;

            Object asset = Path.GetExtension(file) == ".prefab" ? new GameObject() : new Sprite();
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        public static float value => (float)s_Random.NextDouble();

        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene s_Active;

        /// <summary>
        /// Makes sceneName the active scene; the objects of the old scene are destroyed.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.s_Scene.Clear();
            s_Active = new Scene { name = sceneName };
        }

        public static Scene GetActiveScene()
        {
            return s_Active;
        }
    }
}
