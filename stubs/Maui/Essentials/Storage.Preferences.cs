// Stand-in for Microsoft.Maui.Storage.Preferences (MAUI Essentials): key/value preferences persisted in the
// JSON file preferences.json under FileSystem.AppDataDirectory.
using System.Globalization;
using System.Text.Json;

namespace Microsoft.Maui.Storage
{
    public static class Preferences
    {
        static readonly object gate = new();

        static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "preferences.json");

        static Dictionary<string, string> Load()
        {
            var path = FilePath;
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Rewrites the whole JSON file on each change, where MAUI keeps preferences in the
        /// platform's own settings store.
        /// </summary>
        static void Save(Dictionary<string, string> values) => File.WriteAllText(FilePath, JsonSerializer.Serialize(values));

        public static bool ContainsKey(string key)
        {
            lock (gate)
                return Load().ContainsKey(key);
        }

        public static void Remove(string key)
        {
            lock (gate)
            {
                var values = Load();
                if (values.Remove(key))
                    Save(values);
            }
        }

        public static string Get(string key, string defaultValue) => Get<string>(key, defaultValue);

        public static T Get<T>(string key, T defaultValue)
        {
            lock (gate)
            {
                if (!Load().TryGetValue(key, out var text))
                    return defaultValue;
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type == typeof(DateTime))
                    return (T)(object)DateTime.FromBinary(long.Parse(text, CultureInfo.InvariantCulture));
                return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
        }

        public static void Set(string key, string value) => Set<string>(key, value);

        /// <summary>Stores the value; a null value removes the key, as MAUI does.</summary>
        public static void Set<T>(string key, T value)
        {
            lock (gate)
            {
                var values = Load();
                if (value is null)
                    values.Remove(key);
                else
                    values[key] = value is DateTime date
                        ? date.ToBinary().ToString(CultureInfo.InvariantCulture)
                        : Convert.ToString(value, CultureInfo.InvariantCulture);
                Save(values);
            }
        }
    }
}
