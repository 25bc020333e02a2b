/*
 * Builds a data template that shows an appointment list as a styled section title followed by its
 * appointments, each drawn with the caller's template. Styles come from the view's resources,
 * falling back to the application's.
 */
using Lanrobex.App.ViewModels.Closures.InsertUpdate;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Closures.InsertUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _CancelReservationStepView : ContentView
{

    private DataTemplate CreateAppointmentListTemplate(DataTemplate appointmentTemplate)
    {
        // The factory runs for each rendered item, so every list gets its own layouts.
        return new DataTemplate(() =>
        {
            var listLayout = new StackLayout();

            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(AppointmentList.Title)));
            titleLabel.Style = FindStyle("SectionLabelStyle");
            listLayout.Children.Add(titleLabel);

            var appointmentsLayout = new StackLayout();
            // The bound object itself supplies the items, so it must be enumerable as well as
            // carry Title.
            appointmentsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("."));
            BindableLayout.SetItemTemplate(appointmentsLayout, appointmentTemplate);
            listLayout.Children.Add(appointmentsLayout);

            return listLayout;
        });
    }

    private Style FindStyle(string key)
    {
        // A key missing in both places, or a value that is not a Style, yields null.
        if (Resources.TryGetValue(key, out var value)
            || (Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out value) ?? false))
        {
            return value as Style;
        }

        return null;
    }
}
