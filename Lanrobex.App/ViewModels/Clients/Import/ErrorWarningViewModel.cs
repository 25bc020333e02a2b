/*
 * Wraps one import error or warning for display. It passes the message and HTML flag through and
 * holds the counter text given by its creator. The three colour properties are read from app
 * resources on each get. An Error uses the error colours, and any other type is coloured by its
 * family.
 */
using Lanrobex.App.Services.Import.Types;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Maui;
using Microsoft.Maui.Graphics;

namespace Lanrobex.App.ViewModels.Clients.Import
{
    public class ErrorWarningViewModel : ViewModelBase
    {
        public readonly Services.Import.Types.ErrorWarning ErrorWarning;

        public string Message => ErrorWarning.Message;
        public bool IsHtml => ErrorWarning.IsHtml;
        public string CounterText { get; }

        /// <summary>
        /// A non-error with no family gets the warning colour, and both family cases share the info
        /// colour. BackgroundColor and BorderColor follow the same split.
        /// </summary>
        public Color TextColor => ErrorWarning.Type switch
        {
            ErrorWarningEnum.Error => App.CurrentApp.GetColorFromRessource("ErrorColor"),
            _ => ErrorWarning.Family.Match(
                none => App.CurrentApp.GetColorFromRessource("WarningColor"),
                familyNoDog => App.CurrentApp.GetColorFromRessource("InfoTextColor"),
                familyNoMembership => App.CurrentApp.GetColorFromRessource("InfoTextColor")
            )
        };
        public Color BackgroundColor => ErrorWarning.Type switch
        {
            ErrorWarningEnum.Error => App.CurrentApp.GetColorFromRessource("ErrorBackgroundColor"),
            _ => ErrorWarning.Family.Match(
                none => App.CurrentApp.GetColorFromRessource("WarningBackgroundColor"),
                familyNoDog => App.CurrentApp.GetColorFromRessource("InfoBackgroundColor"),
                familyNoMembership => App.CurrentApp.GetColorFromRessource("InfoBackgroundColor")
            )
        };
        public Color BorderColor => ErrorWarning.Type switch
        {
            ErrorWarningEnum.Error => App.CurrentApp.GetColorFromRessource("ErrorBorderColor"),
            _ => ErrorWarning.Family.Match(
                none => App.CurrentApp.GetColorFromRessource("WarningBorderColor"),
                familyNoDog => App.CurrentApp.GetColorFromRessource("InfoBorderColor"),
                familyNoMembership => App.CurrentApp.GetColorFromRessource("InfoBorderColor")
            )
        };

        /// <summary>
        /// counterText is stored as given; ErrorWarningListViewModel.Create builds it from the
        /// entry's position and the total count.
        /// </summary>
        public ErrorWarningViewModel(Services.Import.Types.ErrorWarning errorWarning, string counterText)
        {
            ErrorWarning = errorWarning;
            CounterText = counterText;
        }
    }
}
