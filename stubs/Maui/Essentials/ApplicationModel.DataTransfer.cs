// Stand-in for Microsoft.Maui.ApplicationModel.DataTransfer (MAUI Essentials): the share sheet returns as a user
// who dismisses it; the clipboard accepts the text and drops it.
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
        public static Task RequestAsync(string text) => Task.CompletedTask;

        public static Task RequestAsync(ShareFileRequest request) => Task.CompletedTask;
    }

    public interface IClipboard
    {
        Task SetTextAsync(string text);
    }

    public static class Clipboard
    {
        public static IClipboard Default { get; } = new NoClipboard();

        /// <summary>No system clipboard here: the text is accepted and dropped.</summary>
        sealed class NoClipboard : IClipboard
        {
            public Task SetTextAsync(string text) => Task.CompletedTask;
        }
    }
}
