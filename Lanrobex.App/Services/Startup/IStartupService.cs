/*
 * Declares the startup contract: readiness and login flags, an app-start hook, app-link
 * notification, and numbered post-login navigation steps that run from Cgu validation to user
 * choice, security, data loading and home.
 */
using Lanrobex.Domain.Enum;
namespace Lanrobex.App.Services.Startup;

public interface IStartupService
{
    bool IsReadyForAppLinks { get; }
    bool IsLoginCompleted { get; }
    Task OnApplicationStartAsync();
    Task NavigateAfterLogin_Step1CguValidation();
    Task NavigateAfterLogin_Step2ChooseUser();
    Task NavigateAfterLoginStep3_ShowSecurity();
    Task NavigateAfterLoginStep4_DataLoading(DataLoadingActionEnum action);
    Task NavigateAfterLoginStep5_Home();
    void NotifyAppLinkReceived();
}
