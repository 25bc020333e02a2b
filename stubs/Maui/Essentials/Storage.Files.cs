// Stand-in for the file types of Microsoft.Maui.Storage (MAUI Essentials): FileBase/FileResult/ReadOnlyFile name a
// real file and open it; FilePicker answers with the file LANROBEX_PICKED_FILE names, else as a user who cancels (null).
namespace Microsoft.Maui.Storage
{
    public class FileBase
    {
        public FileBase(string fullPath)
            : this(fullPath, null)
        {
        }

        public FileBase(string fullPath, string contentType)
        {
            FullPath = fullPath ?? throw new ArgumentNullException(nameof(fullPath));
            FileName = Path.GetFileName(fullPath);
            ContentType = contentType ?? ContentTypeOf(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));

        static string ContentTypeOf(string path) => Path.GetExtension(path).ToLowerInvariant() switch
        {
            ".csv" => "text/csv",
            ".xlsx" => "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ".xls" => "application/vnd.ms-excel",
            ".png" => "image/png",
            ".jpg" or ".jpeg" => "image/jpeg",
            _ => "application/octet-stream",
        };
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath)
            : base(fullPath)
        {
        }

        public FileResult(string fullPath, string contentType)
            : base(fullPath, contentType)
        {
        }
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath)
            : base(fullPath)
        {
        }
    }

    public class FilePickerFileType
    {
        /// <summary>
        /// Ignores the platform type map, so no pick is ever filtered by file type.
        /// </summary>
        public FilePickerFileType(IDictionary<Microsoft.Maui.Devices.DevicePlatform, IEnumerable<string>> fileTypes)
        {
        }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }

        public FilePickerFileType FileTypes { get; set; }
    }

    public interface IFilePicker
    {
        Task<FileResult> PickAsync(PickOptions options = null);
    }

    public static class FilePicker
    {
        public static IFilePicker Default { get; } = new NamedFilePicker();

        /// <summary>The file the run names (LANROBEX_PICKED_FILE); none named, the picker answers as a user who cancels.</summary>
        internal static Task<FileResult> PickNamedFileAsync()
        {
            string path = Environment.GetEnvironmentVariable("LANROBEX_PICKED_FILE");
            return Task.FromResult(string.IsNullOrEmpty(path) || !File.Exists(path) ? null : new FileResult(path));
        }

        sealed class NamedFilePicker : IFilePicker
        {
            /// <summary>
            /// Ignores the options and shows no picker; the file comes from LANROBEX_PICKED_FILE,
            /// and null when unset or missing matches a MAUI cancel.
            /// </summary>
            public Task<FileResult> PickAsync(PickOptions options = null) => PickNamedFileAsync();
        }
    }
}
