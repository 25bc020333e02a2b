// Stand-in for Microsoft.Maui.Storage.FileSystem (MAUI Essentials; its net8.0 build throws on every call):
// the app's cache and data folders are real folders under one root, $LANROBEX_APP_DATA_DIR when set,
// else <temp>/Lanrobex.App.
namespace Microsoft.Maui.Storage
{
    public static class FileSystem
    {
        /// <summary>The root holding the "cache" and "data" folders (the environment variable LANROBEX_APP_DATA_DIR, else a temp folder).</summary>
        static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("LANROBEX_APP_DATA_DIR");
                return string.IsNullOrWhiteSpace(root) ? Path.Combine(Path.GetTempPath(), "Lanrobex.App") : root;
            }
        }

        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(Root, "cache")).FullName;

        public static string AppDataDirectory => Directory.CreateDirectory(Path.Combine(Root, "data")).FullName;
    }
}
