/*
 * Page that a caller awaits for a reservation outcome: its error result reports Cancel with a null
 * payload, and its success result is read from vm.Result when requested.
 */
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForExistingAppointment;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.Views.Reservations.InsertUpdate.ForExistingAppointment;

public partial class CreateReservationPage : IAwaitablePage<CreateReservationResult>
{
    #region CTOR

    public CreateReservationPage()
    {
        InitializeComponent();
    }

    #endregion

    #region Gesture Handling On Start

    protected override void OnHandlerChanged()
    {
        // OnHandlerChanged also fires when the handler is detached, so gesture setup runs only
        // while Handler is non-null.
        if (Handler != null)
            HandleGestures();
        base.OnHandlerChanged();
    }

    private void HandleGestures()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Overrided Error Result ( Cancel )
    /// </summary>
    public Func<CreateReservationResult> ErrorResult
        => () => new(Lanrobex.Domain.Enum.OKCancelEnum.Cancel, null);// Cancel

    /// <summary>
    /// Overrided Success Result
    /// </summary>
    public Func<CreateReservationResult> SuccessResult
        => () => vm.Result;

    #endregion
}
