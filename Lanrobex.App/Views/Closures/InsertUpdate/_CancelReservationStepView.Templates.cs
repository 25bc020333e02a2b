namespace Lanrobex.App.Views.Closures.InsertUpdate;

/// <summary>
/// The template of a list of appointments loaded by the compiled _CancelReservationStepView: its title and its selectable appointments.
/// </summary>
public partial class _CancelReservationStepView
{
    /// <summary>
    /// Creates one appointment list view, with selectable rows, each time the template is used.
    /// </summary>
    private object LoadAppointmentListTemplate() => CreateAppointmentListTemplate(CreateSelectableAppointmentTemplate()).CreateContent();
}
