/*
 * Reports errors to the logger and shows them to the user as a snackbar or an error popup, looking
 * up each collaborator in the IoC container at call time. HandleExceptionAsync first lets the web
 * service try HTTP response errors. Anything left unhandled goes to LogAndShowPopupErrorAsync,
 * with a title and message chosen by whether the device is online.
 */
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.Connectivity;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.Exceptions;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Exceptions
{
    public class ExceptionService : IExceptionService
    {
        /// <summary>
        /// Resolved on each access rather than cached, so the logger is looked up again on every
        /// call.
        /// </summary>
        public ILoggerService logger => IoC.Resolve<ILoggerService>();
        public IConnectivityService ConnectivityService => IoC.Resolve<IConnectivityService>();
        public ExceptionService()
        {
        }
        
        public async Task LogAndShowSnackBarAsync(string message, Exception? exceptionToLog = null, CrashCategoryEnum crashCategory = CrashCategoryEnum.UNCAUGHT)
        {
            if (exceptionToLog != null)
            {
                // Wraps the original as the inner exception so the report carries the user-facing
                // message; a null message becomes empty.
                var ex = new Exception(message ?? "", exceptionToLog);
                await logger.ReportErrorAsync(ex, crashCategory);
            }
         
            IoC.Resolve<IDialogService>().ShowSnackBar(message); 
        }

        public async Task LogAndShowPopupErrorAsync(string message, string title, bool showBackToLogin = false, Exception? exceptionToLog = null, CrashCategoryEnum crashCategory = CrashCategoryEnum.UNCAUGHT)
        {
            if (exceptionToLog != null)
            {
                var ex = new Exception(title + " : " + message, exceptionToLog );
                await logger.ReportErrorAsync(ex, crashCategory);
            }

            // The popup is recorded as a page view named PopupException before it is displayed.
            await IoC.Resolve<IAnalyticsService>().TrackPageOpenedAsync("PopupException");
            await IoC.Resolve<IDialogService>().ShowPopupErrorAsync(title, message, showBackToLogin ? OnExceptionActionEnum.GoToLogin : OnExceptionActionEnum.Nothing);

        }

        public async Task HandleExceptionAsync(Exception exception)
        {
            bool handled = false;

            // Only HTTP response errors get a chance at common handling; every other exception
            // falls through to the generic popup.
            if (exception is HttpResponseErrorException httpEx)
            {
                handled = IoC.Resolve<IWebService>().HandleCommonResponseErrors(httpEx.HttpResponse);
            }

            if (!handled)
            {
                string msg = "";
                string title = "";
                if (ConnectivityService.IsDeviceOnline())
                {
                    title = Resources_Strings.Generic_ErrorTitle;
                    msg = Resources_Strings.Error_UnhandledError;
                }
                else
                {
                    title = Resources_Strings.Error_NoConnectivityTitle;
                    msg = Resources_Strings.Error_NoConnectivity;
                }
                // Never offers the back-to-login action, and logs the exception under the default
                // UNCAUGHT category.
                await LogAndShowPopupErrorAsync(msg, title, false,exception);
            }
           
        }
    }
}
