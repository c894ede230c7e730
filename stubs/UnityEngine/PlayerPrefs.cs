// Stands in for the Unity engine's PlayerPrefs: values are kept in memory, and Save writes them to
// PlayerPrefs.json in the working folder, which the first use reads back.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        private static Dictionary<string, object> s_values;

        private static Dictionary<string, object> values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = File.Exists(FileName)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FileName))
                        : new Dictionary<string, object>();
                }

                return s_values;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out var value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out var value) && (value is int || value is long) ? Convert.ToInt32(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        /// <summary>
        /// Only this call writes the file, so values set after the last Save are lost when the
        /// process ends; Unity also writes them when the application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllText(FileName, JsonConvert.SerializeObject(values));
        }
    }
}
