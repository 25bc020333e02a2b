/*
 * Sends files, text, URLs, email, maps, phone calls, SMS and clipboard copies to MAUI platform
 * APIs, and saves files through CommunityToolkit's FileSaver. The email, map and phone Try methods
 * catch failures, show a snackbar through the resolved IDialogService and return false.
 * TryOpenSmsAsync rethrows its exceptions, and the other methods let them propagate. GetMapAddress
 * joins address parts into one line.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Resources;
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;

namespace Lanrobex.App.Services.OpenUrl;

public class OpenUrlService : IOpenUrlService
{
    public async Task OpenFileAsync(string filePath)
    {
        await Launcher.OpenAsync(new OpenFileRequest()
        {
            Title = Resources_Strings.Generic_OpenFile,
            File = new ReadOnlyFile(filePath)
        });
    }

    public async Task ShareFileAsync(string filePath)
    {
        await Share.RequestAsync(new ShareFileRequest()
        {
            Title = Resources_Strings.Generic_ShareFile,
            File = new ShareFile(filePath)
        });
    }

    public async Task ShareTextAsync(string text)
    {
        await Share.RequestAsync(text);
    }

    public Task OpenUrlAsync(string url)
    {
        // new Uri requires an absolute URI string; a malformed or relative string throws before
        // Launcher is reached.
        return Launcher.OpenAsync(new Uri(url));
    }
    public Task<bool> TryOpenAsync(string url)
    {
        // Launcher reports false when nothing can open the URI, but a bad string still throws in
        // the Uri constructor.
        return Launcher.TryOpenAsync(new Uri(url));
    }


    public async Task<bool> TryOpenEmail(string emailAdress)
    {
        // A blank email with only one recipient, so the mail app opens ready for the user to type.
        var message = new EmailMessage
        {
            Subject = string.Empty,
            Body = string.Empty,
            To = new List<string>
            {
                emailAdress
            }
        };
        return await TryOpenEmail(message);
    }

    public async Task<bool> TryOpenEmail(EmailMessage message)
    {
        try
        {
            // FeatureNotSupportedException is caught first so an unsupported device gets its own
            // message; anything else gets the generic failure message.
            await Email.ComposeAsync(message);
            return true;
        }
        catch (FeatureNotSupportedException)
        {
            IoC.Resolve<IDialogService>().ShowSnackBar(Resources_Strings.OpenUrl_EmailUnavailable);
            return false;

            // Email is not supported on this device
        }
        catch (Exception)
        {
            IoC.Resolve<IDialogService>().ShowSnackBar(Resources_Strings.OpenUrl_EmailFailed);
            return false;

            // Some other exception occurred
        }
    }

    public async Task<bool> TryOpenMapAsync(string address, string name)
    {
        try
        {
            // Only the first geocoding match is used, and the null-conditional guards against a
            // null result list.
            var locations = await Geocoding.Default.GetLocationsAsync(address);
            var location = locations?.FirstOrDefault();

            if (location != null)
            {
                var options = new MapLaunchOptions
                {
                    Name = name,
                    NavigationMode = NavigationMode.None
                };

                await Map.Default.OpenAsync(location, options);
                return true;
            }
            else
            {
                // Geocoding returned no location, so the map is never opened and the caller gets
                // false.
                IoC.Resolve<IDialogService>().ShowSnackBar(Resources_Strings.OpenUrl_MapFailed);
                return false;
                // No location found
            }
        }
        catch (Exception)
        {
            // Any exception from geocoding or from launching the map ends up here with the same
            // message.
            IoC.Resolve<IDialogService>().ShowSnackBar(Resources_Strings.OpenUrl_MapUnavailable);
            return false;
            // Handle exceptions related to geocoding or map launching
        }
    }

    public async Task<bool> TryOpenPhone(string phoneNumber)
    {
        try
        {
            // Removes dashes, spaces and dots, so "01-23 45.67" is dialed as "01234567". Open is
            // synchronous, so any failure is thrown inside this try.
            PhoneDialer.Default.Open(phoneNumber.Replace("-", string.Empty).Replace(" ", string.Empty).Replace(".", string.Empty));
            await Task.CompletedTask; // Placement for metting the requierement of an await
            return true;
        }
        catch (FeatureNotSupportedException)
        {
            IoC.Resolve<IDialogService>().ShowSnackBar(Resources_Strings.OpenUrl_PhoneUnavailable);
            return false;

            // Phone Dialer is not supported on this device.
        }
        catch
        {
            // The bare catch takes every other exception from the dialer.
            IoC.Resolve<IDialogService>().ShowSnackBar(Resources_Strings.OpenUrl_PhoneCallFailed);
            return false;

            // Other error has occurred.
        }
    }

    public Task CopyAsync(string text)
    {
        return Clipboard.Default.SetTextAsync(text);
    }

    public async Task<bool> TryOpenSmsAsync(string message, List<string> recipients)
    {
        try
        {
            // Returns true only once compose completes; both catches below rethrow, so callers
            // must handle SMS failures themselves.
            await Sms.Default.ComposeAsync(new SmsMessage(message, recipients));
            return true;
        }
        catch (FeatureNotSupportedException)
        {
            throw;

            // Sms is not supported on this device.
        }
        catch (Exception)
        {
            throw;

            // Other error has occurred.
        }
    }

    public string GetMapAddress(string address1, string? address2, string? address3, string? addressComplement, string zipCode, string city)
    {
        // Each optional part goes through TextHelper.PrefixIfNotNullNorWhiteSpace, with a space
        // before address2 and address3 and a comma and space before the complement, zip code and
        // city.
        return $"{address1}{TextHelper.PrefixIfNotNullNorWhiteSpace(address2, " ")}{TextHelper.PrefixIfNotNullNorWhiteSpace(address3, " ")}{TextHelper.PrefixIfNotNullNorWhiteSpace(addressComplement, ", ")}" +
            $"{TextHelper.PrefixIfNotNullNorWhiteSpace(zipCode, ", ")}{TextHelper.PrefixIfNotNullNorWhiteSpace(city, ", ")}";
    }

    public async Task<FileSaverResult> DownloadFileAsync(string filePath)
    {
        // The CancellationToken.None is a placeholder for a CancellationToken, to allow the user to cancel the saving process if needed in the future.
        if (OperatingSystem.IsAndroid() || (OperatingSystem.IsIOS() && OperatingSystem.IsIOSVersionAtLeast(14)) || OperatingSystem.IsWindows())
        {
            var fileName = Path.GetFileName(filePath);
            using Stream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            // Offers the file under its original name in the platform save dialog and returns
            // FileSaver's result to the caller.
            return await FileSaver.Default.SaveAsync(fileName, fileStream, CancellationToken.None);
        }
        else
        {
            throw new PlatformNotSupportedException("File saving is not supported on this platform.");
        }
    }
}
