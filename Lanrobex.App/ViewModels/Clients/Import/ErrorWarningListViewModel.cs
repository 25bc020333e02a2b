/*
 * Prepares the page that lists import errors and warnings. Create numbers every entry across the
 * whole input and orders it by family. It then hands the list to the private constructor, which
 * splits it into Errors and Warnings and picks the header image. ButtonTypes fixes the button
 * captions and whether a cancel button shows. CancelCommand and OkCommand record Result and then
 * pop the page, so a caller reads Result once the page has closed.
 */
using Lanrobex.App.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Clients.Import
{
    public class ErrorWarningListViewModel : ViewModelBase
    {
        public enum ButtonsEnum
        {
            PreviousNext,
            Close,
            Understood,
            Ok
        }

        public string Title { get; }
        /// <summary>
        /// Starts as Cancel, so a page left without either command still reports Cancel.
        /// </summary>
        public OKCancelEnum Result { get; private set; } = OKCancelEnum.Cancel;
        public ButtonsEnum ButtonTypes { get; }
        public ImageSource ImageSource { get; }
        public List<ErrorWarningViewModel> Errors { get; }
        public int ErrorCount => Errors.Count;
        public List<ErrorWarningViewModel> Warnings { get; }
        public int WarningCount => Warnings.Count;

        /// <summary>
        /// Only the PreviousNext layout has a second button, and the other layouts return an empty
        /// cancel caption.
        /// </summary>
        public bool IsCancelButtonVisible => ButtonTypes == ButtonsEnum.PreviousNext;
        public string CancelButtonText
        {
            get => ButtonTypes switch
            {
                ButtonsEnum.PreviousNext => Resources_Strings.Generic_Previous,
                ButtonsEnum.Close => string.Empty,
                ButtonsEnum.Understood => string.Empty,
                ButtonsEnum.Ok => string.Empty,
                _ => throw new NotImplementedException($"Unexpected buttonType '{ButtonTypes}'")
            };
        }

        public string OkButtonText
        {
            get => ButtonTypes switch
            {
                ButtonsEnum.PreviousNext => Resources_Strings.Generic_Next,
                ButtonsEnum.Close => Resources_Strings.Generic_Close,
                ButtonsEnum.Understood => Resources_Strings.Generic_Understood,
                ButtonsEnum.Ok => Resources_Strings.Generic_OK,
                _ => throw new NotImplementedException($"Unexpected buttonType '{ButtonTypes}'")
            };
        }

        /// <summary>
        /// Errors and Warnings keep the order and counter text given by Create. The image depends
        /// only on whether at least one error is present.
        /// </summary>
        private ErrorWarningListViewModel(string title, List<ErrorWarningViewModel?> errorWarnings, ButtonsEnum buttonTypes)
        {
            Title = title;
            Errors = errorWarnings?.Where(o => o!.ErrorWarning.Type == ErrorWarningEnum.Error).ToList() ?? throw new ArgumentNullException(nameof(errorWarnings));
            Warnings = errorWarnings.Where(o => o!.ErrorWarning.Type == ErrorWarningEnum.Warning).ToList();
            ImageSource = ResourceHelper.GetImageSource(Errors.Count > 0 ? "fogg_fatal_error_3.png" : "undraw_notify_re_65on.png");
            ButtonTypes = buttonTypes;
        }

        public static ErrorWarningListViewModel Create(string title, List<Services.Import.Types.ErrorWarning?> errorWarnings, ButtonsEnum buttonTypes)
        {
            // OrderBy is stable, so entries keep their input order within each family rank: no
            // family is 0, familyNoDog is 1 and familyNoMembership is 2. The counter uses the
            // position after sorting and the full input count. With three entries they read 1, 2
            // and 3 of 3, even when the entries end up split between the two lists.
            return errorWarnings != null ? new ErrorWarningListViewModel(title, errorWarnings.OrderBy(e =>
            {
                var familyResult = e!.Family;
                return familyResult.Match<int>(
                    none => 0,
                    familyNoDog => 1,
                    familyNoMembership => 2
                );
            }).Select((errorWarning, index) => new ErrorWarningViewModel(errorWarning, string.Format(Resources_Strings.ErrorWarningList_CounterFormat, index + 1, errorWarnings.Count))).ToList(), buttonTypes) : throw new ArgumentNullException($"{nameof(errorWarnings)}");
        }

        public ICommand CancelCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Result is set before the pop, so it is already in place when the page is gone.
                Result = OKCancelEnum.Cancel;
                await NavigationService.PopAsync();
            }
            catch (Exception err)
            {
                await ExceptionService.HandleExceptionAsync(err);
            }
        });

        public ICommand OkCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                Result = OKCancelEnum.OK;
                await NavigationService.PopAsync();
            }
            catch (Exception err)
            {
                await ExceptionService.HandleExceptionAsync(err);
            }
        });
    }
}
