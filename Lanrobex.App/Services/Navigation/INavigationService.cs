using Lanrobex.App.Views.Shared;
using Microsoft.Maui.Controls;
using Mopups.Pages;

namespace Lanrobex.App.Services.Navigation;

/// <summary>
/// Navigation service interface that provides methods to handle application navigation.
/// </summary>
public interface INavigationService
{
    /// <summary>
    /// Performs standard navigation using ShellNavigationState.
    /// </summary>
    /// <param name="state">Navigation state.</param>
    /// <param name="animated">Indicates whether the navigation should be animated or not.</param>
    /// <returns>Navigation result.</returns>
    Task GoToAsync(ShellNavigationState state, bool animated = true);

    /// <summary>
    /// Navigates to the planning page.
    /// </summary>
    /// <returns>A task representing the asynchronous navigation operation.</returns>
    Task GoToPlanningPageAsync();
    
    /// <summary>
    /// Navigates to the login page and resets the navigation stack 
    /// </summary>
    /// <returns>The result of the task.</returns>
    Task GoToLoginWithoutFingerprintAsync();

    /// <summary>
    /// Pops the top page from the navigation stack.
    /// </summary>
    /// <param name="animated">Indicates whether the pop operation should be animated or not.</param>
    /// <returns>Navigation result.</returns>
    Task PopAsync(bool animated = true);

    /// <summary>
    /// Pushes a new page onto the navigation stack.
    /// </summary>
    /// <param name="page">The page to be pushed.</param>
    /// <param name="animated">A boolean value indicating whether the navigation should be animated.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task PushAsync(Page page, bool animated = true);

    /// <summary>
    /// Pushes a page onto the navigation stack and returns the result.
    /// </summary>
    /// <typeparam name="T">The type of the result.</typeparam>
    /// <param name="page">The page to push onto the navigation stack.</param>
    /// <param name="animated">A boolean indicating whether the navigation should be animated.</param>
    /// <returns>The awaitable result of pushing the page onto the navigation stack.</returns>
    Task<T> PushWithResultAsync<T>(IAwaitablePage<T> page, bool animated = true);

    /// <summary>
    /// Simulates the back button pressed event by sending it to the current view or the navigation service if needed.
    /// </summary>
    /// <returns>True if the event is handled, false otherwise.</returns>
    Task<bool> SendBackButtonPressedAsync();

    /// <summary>
    /// Pushes a new popup page onto the navigation stack and activates it.
    /// </summary>
    /// <param name="page">The popup page to be pushed onto the stack.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task PushPopupAsync(PopupPage page, bool animate = true);

    /// <summary>
    /// Pops the topmost popup page from the navigation stack.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task PopPopupAsync(bool animate = true);

    /// <summary>
    /// Removes all popup pages from the navigation stack.
    /// </summary>
    /// <param name="animate">True if the removal should be animated; otherwise, false.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    Task PopAllPopupsAsync(bool animate = true);

    /// <summary>
    /// Removes the specified popup page from the navigation stack
    /// </summary>
    /// <param name="page">Popup page to close</param>
    /// <returns>Task representing the asynchronous removal of popup page</returns>
    Task RemovePopupPageAsync(PopupPage page, bool animate = true);

    /// <summary>
    /// Removes the specified popup page from the navigation stack after validating it is not null and is displayed.
    /// </summary>
    /// <param name="popupPage">The popup page to remove.</param>
    /// <param name="animate">True to animate the removal, false otherwise.</param>
    /// <returns>True if the popup page was successfully removed, false otherwise.</returns>
    Task<bool> RemovePopupPageSafeAsync(PopupPage popupPage, bool animate = true);

    /// <summary>
    /// Pushes a page onto the modal stack.
    /// </summary>
    /// <param name="page">The page to push onto the modal stack.</param>
    /// <param name="animate">Whether to animate the transition.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task PushModalAsync(Page page, bool animate = true);

    /// <summary>
    /// Navigates to the previous modal page in the navigation stack.
    /// </summary>
    /// <param name="animate">Whether to animate the transition.</param>
    /// <returns>The result of the navigation operation.</returns>
    Task PopModalAsync(bool animate = true);
}
