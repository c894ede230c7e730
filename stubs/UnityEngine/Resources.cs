// Stands in for the Unity engine's Resources and TextAsset: assets are read from a Resources folder in the working folder.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; private set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads &lt;path&gt;.txt or &lt;path&gt;.bytes under ./Resources; null when neither is there.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            foreach (var extension in new[] {".txt", ".bytes"})
            {
                var file = Path.Combine("Resources", path + extension);
                if (typeof(T) == typeof(TextAsset) && File.Exists(file))
                    return (T) (Object) new TextAsset(File.ReadAllBytes(file));
            }

            return null;
        }
    }
}
