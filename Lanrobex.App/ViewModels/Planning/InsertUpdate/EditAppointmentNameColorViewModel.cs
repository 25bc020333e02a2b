/*
 * Backs the appointment editor's name and schedule color section. InitializeAsync sets the warning
 * flag, writes both values through SetValues, then attaches the name rule. ValidateAll later runs
 * that rule and turns a failure into a failed ResultDto with a localized message. The color
 * command builds a picker popup from the AppointmentColors resource and waits for it to close
 * before it touches ScheduleColor.
 */
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views;
using Lanrobex.App.Views.Planning.InsertUpdate;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using System.Windows.Input;
using Lanrobex.Application.Resources;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Mvvm.Input;
using Syncfusion.Maui.Scheduler;
using Lanrobex.Application.Services;

namespace Lanrobex.App.ViewModels.Planning.InsertUpdate;

public class EditAppointmentNameColorViewModel: ViewModelBase
{
    #region Properties
    bool isVisibleWarningNameVisibleByClients;
    public bool IsVisibleWarningNameVisibleByClients 
    {
        get => isVisibleWarningNameVisibleByClients;
        set => SetProperty(ref isVisibleWarningNameVisibleByClients, value);
    }

    ValidatableString name = new(true, false);
    public ValidatableString Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }

    Color scheduleColor;
    public Color ScheduleColor 
    {
        get => scheduleColor;
        set => SetProperty(ref scheduleColor, value);
    }

    #endregion

    public EditAppointmentNameColorViewModel()
    {
    }

    #region Methods

    public async Task InitializeAsync(string defaultName, Color defaultScheduleColor, bool isVisibleWarningNameVisibleByClients)
    {
        IsVisibleWarningNameVisibleByClients = isVisibleWarningNameVisibleByClients;

        SetValues(
            name: defaultName,
            scheduleColor: defaultScheduleColor);

        // Rules are attached after the values are set. Each call appends one more rule to
        // Name.Validations, so initializing the same instance twice stacks rules.
        AddValidations();

        await Task.CompletedTask;
    }

    public void SetValues(string name, Color scheduleColor)
    {
        Name.Value = name;
        ScheduleColor = scheduleColor;
    }

    void AddValidations()
    {
        Name.Validations.Add(new IsNotNullOrEmptyRule<string>());
    }
    
    public ResultDto ValidateAll()
    {
        // Validate runs the rules attached in AddValidations. A false result becomes a Fail
        // carrying the generic missing-or-invalid message; otherwise the result is Success.
        var isNameValid = Name.Validate();

        if (!isNameValid)
            return ResultDto.Fail(Resources_Strings.Error_FieldsMissingOrInvalid);

        return ResultDto.Success();
    }
    #endregion

    #region Commands

    /// <summary>
    /// The getter builds a new AsyncRelayCommand on every read, so each binding keeps whichever
    /// instance it fetched.
    /// </summary>
    public ICommand SelectedScheduleColorCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                var colors = App.CurrentApp.GetColorsFromRessource("AppointmentColors");

                _PopupColorPicker popup = new(colors.ToList(), ScheduleColor, Resources_Strings.EditAppointment_Popup_ChooseScheduleColor);
                await NavigationService.PushPopupAsync(popup, true);

                // Awaiting PopupClosedTask suspends the command until the popup closes, and any
                // answer other than OK leaves ScheduleColor unchanged.
                var isConfirmed = await popup.PopupClosedTask == OKCancelEnum.OK;

                if (isConfirmed)
                {
                    // An OK with no selection throws, and the catch below passes the exception to
                    // ExceptionService, so ScheduleColor is not assigned null on this path.
                    if (popup.SelectedColor == null)
                        throw new UnexpectedResultException("Selected color should be set.");

                    ScheduleColor = popup.SelectedColor;
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

    #endregion
}
