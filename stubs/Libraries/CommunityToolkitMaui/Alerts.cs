// Stand-in for CommunityToolkit.Maui's snackbar (CommunityToolkit.Maui.Alerts / .Core; not served here): the options
// the dialog service sets and the DisplaySnackbar call. Nothing is shown: the call completes at once.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
namespace CommunityToolkit.Maui.Core
{
    public class SnackbarOptions
    {
        public Color BackgroundColor { get; set; } = Colors.LightGray;

        public Color TextColor { get; set; } = Colors.Black;

        public Color ActionButtonTextColor { get; set; } = Colors.Black;
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    using CommunityToolkit.Maui.Core;

    public static class SnackbarVisualElementExtension
    {
        /// <summary>The message of the last snackbar shown (what the user last read there).</summary>
        public static string LastMessage { get; private set; }

        /// <summary>Shows a snackbar anchored to <paramref name="visualElement"/> (nothing is shown here).</summary>
        public static Task DisplaySnackbar(this VisualElement visualElement, string message, Action action = null, string actionButtonText = "OK",
            TimeSpan? duration = null, SnackbarOptions visualOptions = null, CancellationToken token = default)
        {
            ArgumentNullException.ThrowIfNull(visualElement);
            LastMessage = message;
            return Task.CompletedTask;
        }
    }
}
