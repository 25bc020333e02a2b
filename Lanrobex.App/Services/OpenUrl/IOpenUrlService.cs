/*
 * Declares hand-offs to the device: opening URLs, email, SMS, phone and maps, and opening,
 * sharing, copying or saving files and text.
 */
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.ApplicationModel.Communication;

namespace Lanrobex.App.Services.OpenUrl
{
    public interface IOpenUrlService
    {
        Task OpenUrlAsync(string url);
        /// <summary>
        /// Try- methods return a bool outcome, while OpenUrlAsync returns a bare Task, so a caller
        /// that needs the result uses TryOpenAsync.
        /// </summary>
        Task<bool> TryOpenAsync(string url);
        Task<bool> TryOpenEmail(string emailAdress);
        Task<bool> TryOpenEmail(EmailMessage message);
        Task<bool> TryOpenSmsAsync(string message, List<string> recipients);
        Task<bool> TryOpenPhone(string phone);
        Task<bool> TryOpenMapAsync(string address, string name);
        Task OpenFileAsync(string filePath);
        Task ShareFileAsync(string filePath);
        Task ShareTextAsync(string text);
        Task CopyAsync(string text);
        /// <summary>
        /// Synchronous and string-returning: it combines six address parts into one text.
        /// </summary>
        string GetMapAddress(string address1, string address2, string address3, string addressComplement, string zipCode, string city);
        /// <summary>
        /// Returns the CommunityToolkit FileSaverResult, which carries the outcome of the save.
        /// </summary>
        Task<FileSaverResult> DownloadFileAsync(string lastExportedFilePath);
    }
}
