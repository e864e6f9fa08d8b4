// Stand-in for Unity's Resources: loads by path from the game's Resources folder. Text files
// (.txt, .json, .lua, .bytes) come back as TextAsset, <path>.prefab.json as a GameObject asset.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string m_text;

        public TextAsset(string text)
        {
            m_text = text;
        }

        public string text
        {
            get { return m_text; }
        }

        public byte[] bytes
        {
            get { return System.Text.Encoding.UTF8.GetBytes(m_text); }
        }
    }

    public static class Resources
    {
        internal static string root = "Resources";
        private static readonly string[] textExtensions = { ".txt", ".json", ".lua", ".bytes", ".csv", ".xml" };

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type type)
        {
            string basePath = Path.Combine(root, path);
            if (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = Prefab.LoadAsset(path);
                if (prefab != null)
                    return type.IsInstanceOfType(prefab) ? prefab : prefab.GetComponent(type);
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = textExtensions.Select(e => basePath + e).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        public static Object[] LoadAll(string path, Type type)
        {
            string dir = Path.Combine(root, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).Select(f => Path.GetFileName(f).Split('.')[0]).Distinct()
                .Select(n => Load(path.TrimEnd('/') + "/" + n, type)).Where(a => a != null).ToArray();
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return LoadAll(path, typeof(T)).Cast<T>().ToArray();
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
