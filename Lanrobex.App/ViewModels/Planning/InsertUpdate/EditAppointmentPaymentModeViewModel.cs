/*
 * Holds one payment mode option for an appointment as a row that can be ticked. The parameterized
 * constructor copies each identifier and label into plain auto-properties, which raise no change
 * notifications. Only IsChecked goes through SetProperty, so a bound view sees it toggle.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using System.ComponentModel;

namespace Lanrobex.App.ViewModels.Planning.InsertUpdate;

public class EditAppointmentPaymentModeViewModel : ViewModelBase
{
    public EditAppointmentPaymentModeViewModel()
    {
    }

    public EditAppointmentPaymentModeViewModel(AppointmentTypeEnum appointmentType, Guid? id, Guid? appointmentId, Guid paymentModeId, string paymentModeName, string? paymentModeInstructions, bool isChecked)
    {
        AppointmentType = appointmentType;
        Id = id;
        AppointmentId = appointmentId;
        PaymentModeId = paymentModeId;
        PaymentModeName = paymentModeName;
        PaymentModeInstructions = paymentModeInstructions;
        IsChecked = isChecked;
    }

    public AppointmentTypeEnum AppointmentType { get; set; }
    /// <summary>
    /// Id and AppointmentId are nullable while PaymentModeId is not, and the constructor passes all
    /// three through unchanged, null included.
    /// </summary>
    public Guid? Id { get; set; }
    public Guid? AppointmentId { get; set; }
    public Guid PaymentModeId { get; set; }
    public string PaymentModeName { get; set; } = null!;
    public string? PaymentModeInstructions { get; set; }

    #region Bindable Properties
    bool isChecked;
    public bool IsChecked
    {
        get => isChecked;
        set => SetProperty(ref isChecked, value);
    }
    #endregion
}
