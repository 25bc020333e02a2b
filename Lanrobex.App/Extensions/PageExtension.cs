using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Mopups.Pages;

namespace Lanrobex.App.Extensions;

/// <summary>
/// Page life-cycle helpers: run the page's initialisation on appearance (with analytics tracking of the page),
/// and reload an <see cref="IInvalidatablePage"/> when the data it shows has changed.
/// </summary>
public static class PageExtension
{
    // Action to run when an invalidated page appears (one per page)
    private static readonly ConditionalWeakTable<Page, Func<Task>> invalidatedAppearanceActions = new();

    /// <summary>
    /// Tracks the page opening and executes <paramref name="execute"/> the first time the page appears.
    /// </summary>
    public static void ExecuteWithTrackingOnFirstAppearance(this Page page, Func<Task> execute, string trackingPageName = null)
    {
        // The flag is captured per call. The handler stays subscribed after the first run and just
        // returns on later appearances.
        bool hasAppeared = false;

        page.Appearing += async (sender, e) =>
        {
            if (hasAppeared) { return; }
            hasAppeared = true;

            await ExecuteWithTrackingAsync(page, execute, trackingPageName);
        };
    }

    /// <summary>
    /// Tracks the page opening and executes <paramref name="execute"/> each time the page appears.
    /// </summary>
    public static void ExecuteWithTrackingOnEachAppearance(this Page page, Func<Task> execute, string trackingPageName = null)
    {
        page.Appearing += async (sender, e) => await ExecuteWithTrackingAsync(page, execute, trackingPageName);
    }

    private static async Task ExecuteWithTrackingAsync(Page page, Func<Task> action, string trackingPageName)
    {
        try
        {
            // Tracking runs before the action, so a tracking failure skips the action and goes to
            // the exception service. The page's class name is used when no name is given.
            await IoC.Resolve<IAnalyticsService>().TrackPageOpenedAsync(trackingPageName ?? page.GetType().Name);
            await action();
        }
        catch (Exception ex)
        {
            // The Appearing handlers are async void, so an exception must be handled here; there
            // is no caller to receive it.
            await IoC.Resolve<IExceptionService>().HandleExceptionAsync(ex);
        }
    }

    /// <summary>
    /// Executes <paramref name="action"/> when the page appears and is invalidated (the first time, then after each invalidation).
    /// If the page is invalidated while it is visible, the action runs at once.
    /// </summary>
    public static void ExecuteOnInvalidatedAppearance(this Page page, Func<Task> action)
    {
        // The page must implement IInvalidatablePage, otherwise the cast throws. Each call adds
        // new Appearing and Disappearing handlers, while AddOrUpdate keeps only the last action.
        var invalidatablePage = (IInvalidatablePage)page;
        // The weak table holds the action without keeping the page alive.
        invalidatedAppearanceActions.AddOrUpdate(page, action);

        page.Appearing += async (sender, e) =>
        {
            // IsAppeared is set before the action runs, so an invalidation during the action is
            // dispatched at once.
            invalidatablePage.IsAppeared = true;
            await ExecuteIfInvalidatedAsync(page);
        };
        page.Disappearing += (sender, e) => invalidatablePage.IsAppeared = false;
    }

    private static async Task ExecuteIfInvalidatedAsync(Page page)
    {
        var invalidatablePage = (IInvalidatablePage)page;

        if (!invalidatablePage.IsInvalidated || !invalidatedAppearanceActions.TryGetValue(page, out Func<Task> action)) { return; }

        // The flag is cleared before awaiting, so an invalidation during the action is not lost. A
        // failing action still counts as done.
        invalidatablePage.IsInvalidated = false;
        try
        {
            await action();
        }
        catch (Exception ex)
        {
            await IoC.Resolve<IExceptionService>().HandleExceptionAsync(ex);
        }
    }

    private static void InvalidatePage(Page page)
    {
        var invalidatablePage = (IInvalidatablePage)page;
        invalidatablePage.IsInvalidated = true;

        if (invalidatablePage.IsAppeared)
        {
            // The action runs through the page's dispatcher, whatever thread sent the message.
            page.Dispatcher.Dispatch(async () => await ExecuteIfInvalidatedAsync(page));
        }
    }

    /// <summary>
    /// Invalidates the page when a synchronisation with the server ended without error.
    /// </summary>
    public static void InvalidatePageOnSyncCompletedSucceeded(this Page page)
    {
        // The messenger holds the page weakly. Registering the same page twice for one message
        // type throws.
        WeakReferenceMessenger.Default.Register<SyncStateChangedMessage>(page, (recipient, message) =>
        {
            // Only the end of a synchronisation counts: Synchronizing to any other state, with no
            // error message. A null old state never invalidates.
            if (message.Value.OldState?.SyncStateEnum == SyncStateEnum.Synchronizing
                && message.Value.NewState?.SyncStateEnum != SyncStateEnum.Synchronizing
                && message.Value.NewState?.ErrorMessage is null)
            {
                InvalidatePage(page);
            }
        });
    }

    public static void InvalidatePageOnLoginCompleted(this Page page)
    {
        WeakReferenceMessenger.Default.Register<OnLoginCompleted>(page, (recipient, message) => InvalidatePage(page));
    }

    public static void InvalidatePageOnDogCreatedWithNewClient(this Page page)
    {
        WeakReferenceMessenger.Default.Register<DogCreatedWithNewClient>(page, (recipient, message) => InvalidatePage(page));
    }

    public static void InvalidatePageOnClientCreatedWithNewDog(this Page page)
    {
        WeakReferenceMessenger.Default.Register<ClientCreatedWithNewDog>(page, (recipient, message) => InvalidatePage(page));
    }

    public static Task<bool> RemovePopupPageSafeAsync(this PopupPage popupPage, bool animate = true)
    {
        return IoC.Resolve<INavigationService>().RemovePopupPageSafeAsync(popupPage, animate);
    }

    public static Page GetParentPage(this Element element)
    {
        Element parent = element?.Parent;
        // The element itself is never returned, even when it is a page. Null when no ancestor is a
        // Page.
        while (parent is not null && parent is not Page)
        {
            parent = parent.Parent;
        }
        return parent as Page;
    }
}
