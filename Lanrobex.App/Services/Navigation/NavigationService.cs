/*
 * Runs Shell route changes, page push/pop, modal push/pop and Mopups popup operations through
 * App.CurrentApp.Dispatcher, so callers on any thread get a task that finishes when the queued
 * operation does. Most public stack methods pass Shell.Current.Navigation to a private overload
 * that takes an INavigation. PushWithResultAsync completes only after the pushed page has left
 * both the navigation stack and the modal stack, and then hands back the page's Result. The login
 * and planning helpers build absolute Shell routes and send them through GoToAsync.
 */
using Lanrobex.App.Views.Authentication;
using Lanrobex.App.Views.Shared;
using Lanrobex.App.Views.Planning.List;
using Lanrobex.App.ViewModels.Authentication;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;
using Mopups.Pages;
using Mopups.Services;

namespace Lanrobex.App.Services.Navigation;

public class NavigationService : INavigationService
{
    public Task GoToLoginWithoutFingerprintAsync()
    {
        // The leading "//" makes this an absolute Shell route, so the navigation stack is replaced
        // rather than pushed onto. The enum is cast to int, so the query value is numeric.
        return GoToAsync(
            $"//{nameof(LoginPage)}?{nameof(LoginViewModel.ShowFingerprintOnStartupParam)}={(int)LoginViewModel.ShowFingerprintOnStartupEnum.No}");
    }

    public Task GoToPlanningPageAsync()
    {
        // Absolute route to PlanningPage under the tabRoute route, which resets the stack to that
        // tab page.
        return GoToAsync(
            $"//tabRoute/{nameof(PlanningPage)}");
    }


    public Task GoToAsync(ShellNavigationState state, bool animated = true)
    {
        // The string routes above reach this method through ShellNavigationState's implicit
        // conversion from string.
        return App.CurrentApp.Dispatcher.DispatchAsync(() => Shell.Current.GoToAsync(state, animated));
    }

    public Task PushAsync(Page page, bool animated = true)
    {
        return PushAsync(Shell.Current.Navigation, page, animated);
    }

    /// <summary>
    /// Uses whatever INavigation it is given instead of reading Shell.Current itself; the public
    /// overload supplies Shell.Current.Navigation.
    /// </summary>
    private Task PushAsync(INavigation navigation, Page page, bool animated)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(() => navigation.PushAsync(page, animated));
    }

    public Task PopAsync(bool animated = true)
    {
        return PopAsync(Shell.Current.Navigation, animated);
    }

    private Task PopAsync(INavigation navigation, bool animated)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(() => navigation.PopAsync(animated));
    }

    public Task<T> PushWithResultAsync<T>(IAwaitablePage<T> page, bool animated = true)
    {
        return PushWithResultAsync(Shell.Current.Navigation, page, animated);
    }

    private Task<T> PushWithResultAsync<T>(INavigation navigation, IAwaitablePage<T> page, bool animated = true)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(async () =>
        {
            // The completion source holds the dispatched delegate open until the page is removed,
            // so the outer task reflects the page's whole lifetime and not just the push.
            var taskCompletionSource = new TaskCompletionSource<T>();

            // Create the event handler as an anonymous function
            EventHandler<ShellNavigatedEventArgs> eventHandler = null;
            // The handler is declared as null first so the lambda can capture its own variable and
            // unsubscribe itself.
            eventHandler = (sender, e) =>
            {
                // Only pop-like or unknown navigations can remove the page. Both stacks are
                // checked so a page that is still present anywhere does not complete the task.
                if (e.Source == ShellNavigationSource.Pop ||
                    e.Source == ShellNavigationSource.PopToRoot ||
                    e.Source == ShellNavigationSource.Unknown)
                {
                    // Check if the page is no longer in the stack
                    if (!Shell.Current.Navigation.NavigationStack.Contains(page.AwaitablePage) &&
                        !Shell.Current.Navigation.ModalStack.Contains(page.AwaitablePage))
                    {
                        // Unsubscribing before SetResult stops later navigations from running the
                        // handler again, where a second SetResult would throw.
                        Shell.Current.Navigated -= eventHandler;
                        // Result is read at removal time, so it carries whatever the page set
                        // before it was popped.
                        taskCompletionSource.SetResult(page.Result);
                    }
                }
            };

            // Subscribe to the Navigated event
            Shell.Current.Navigated += eventHandler;

            await navigation.PushAsync(page.AwaitablePage, animated);

            return await taskCompletionSource.Task;
        });
    }

    public Task<bool> SendBackButtonPressedAsync()
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(() => Shell.Current.SendBackButtonPressed());
    }

    public Task PushPopupAsync(PopupPage page, bool animate = true)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(() => MopupService.Instance.PushAsync(page, animate));
    }

    public Task PopPopupAsync(bool animate = true)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(() => MopupService.Instance.PopAsync(animate));
    }

    public Task PopAllPopupsAsync(bool animate = true)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(() => MopupService.Instance.PopAllAsync(animate));
    }

    public Task RemovePopupPageAsync(PopupPage page, bool animate = true)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(() => MopupService.Instance.RemovePageAsync(page, animate));
    }

    public Task<bool> RemovePopupPageSafeAsync(PopupPage popupPage, bool animate = true)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(async () =>
        {
            // Membership is checked first, so a page that is absent is skipped and reported as
            // false instead of being passed to RemovePageAsync.
            if (MopupService.Instance.PopupStack.Contains(popupPage))
            {
                await RemovePopupPageAsync(popupPage, animate);
                return true;
            }
            return false;
        });
    }


    public Task PushModalAsync(Page page, bool animate = true)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(async () =>
        {
            await Shell.Current.Navigation.PushModalAsync(page, animate);
        });
    }

    public Task PopModalAsync(bool animate = true)
    {
        return App.CurrentApp.Dispatcher.DispatchAsync(async () =>
        {
            // PopModalAsync yields the popped Page inside the task, but this method exposes it
            // only as a plain Task.
            return await Shell.Current.Navigation.PopModalAsync(animate);
        });
    }
}
