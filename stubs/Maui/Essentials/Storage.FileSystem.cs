// Stand-in for Microsoft.Maui.Storage.FileSystem (MAUI Essentials; its net8.0 build throws on every call):
// the app's cache and data folders are real folders under one root, $LANROBEX_APP_DATA_DIR when set,
// else <temp>/Lanrobex.App. The app package's files are read from the folder the app runs from.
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

        /// <summary>Opens a file shipped with the app (MAUI's Resources/Raw), here looked up beside the app's assemblies.</summary>
        public static Task<Stream> OpenAppPackageFileAsync(string filename) =>
            Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));
    }
}
