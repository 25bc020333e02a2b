/*
 * Payment mode page that callers can await for a ContentActionExEnum result, which is read from
 * its view model, whose initialization with the optional payment mode id is handed to a tracking
 * extension.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.PaymentMode;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Settings.PaymentMode;

public partial class PaymentModePage : IAwaitablePage<ContentActionExEnum>
{
    private PaymentModeViewModel? ViewModel
        => BindingContext as PaymentModeViewModel;

    /// <summary>
    /// Throws if BindingContext is not a PaymentModeViewModel, because the property above then
    /// yields null.
    /// </summary>
    public ContentActionExEnum Result => ViewModel!.Result;
    public Page AwaitablePage => this;

    public PaymentModePage(Guid? paymentModeId)
    {
        InitializeComponent();
        
        this.ExecuteWithTrackingOnEachAppearance(() => ViewModel!.InitializeAsync(paymentModeId));
    }

}
