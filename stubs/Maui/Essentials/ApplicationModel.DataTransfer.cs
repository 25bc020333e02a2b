// Stand-in for Microsoft.Maui.ApplicationModel.DataTransfer (MAUI Essentials): the share sheet and the clipboard
// complete as the device would and print one line with what they were handed; nothing is shared or kept.
namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    public class ShareFile : Microsoft.Maui.Storage.FileBase
    {
        public ShareFile(string fullPath)
            : base(fullPath)
        {
        }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(string text) => Launcher.Opened($"[share] {text}");

        /// <summary>
        /// Title is ignored here, whereas MAUI shows it on the share sheet.
        /// </summary>
        public static Task RequestAsync(ShareFileRequest request) => Launcher.Opened($"[share] {request.File?.FullPath}");
    }

    public interface IClipboard
    {
        Task SetTextAsync(string text);
    }

    public static class Clipboard
    {
        public static IClipboard Default { get; } = new NoClipboard();

        /// <summary>No system clipboard here: the text is printed and dropped.</summary>
        sealed class NoClipboard : IClipboard
        {
            public Task SetTextAsync(string text) => Launcher.Opened($"[clipboard] {text}");
        }
    }
}
