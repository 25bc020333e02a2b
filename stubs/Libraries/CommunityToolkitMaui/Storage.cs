// Stand-in for CommunityToolkit.Maui.Storage's FileSaver (not served here): there is no save dialog here, so saving
// answers as a user who cancels the dialog would: an unsuccessful result, nothing written.
namespace CommunityToolkit.Maui.Storage
{
    public interface IFileSaver
    {
        Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default);
    }

    public static class FileSaver
    {
        public static IFileSaver Default { get; } = new FileSaverImplementation();

        public static Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default)
            => Default.SaveAsync(fileName, stream, cancellationToken);
    }

    internal sealed class FileSaverImplementation : IFileSaver
    {
        public Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(new FileSaverResult(null, new FileSaveException("Operation cancelled.")));
        }
    }

    public record FileSaverResult(string FilePath, Exception Exception)
    {
        public bool IsSuccessful => Exception is null;

        public void EnsureSuccess()
        {
            if (!IsSuccessful)
            {
                throw Exception;
            }
        }
    }

    public class FileSaveException : Exception
    {
        public FileSaveException(string message) : base(message)
        {
        }
    }
}
