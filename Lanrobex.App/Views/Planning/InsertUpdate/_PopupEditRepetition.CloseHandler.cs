/*
 * Defines a popup page whose close handler dismisses the top popup and clears a shared refresh
 * flag, plus a template that shows each day-of-week item as a labeled checkbox.
 */
using COMMON.BasePages;
using COMMON.IoC;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using Mopups.Pages;
using Mopups.Services;
using SkiaSharp.Views.Maui.Controls;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Calendar;
using Lanrobex.App.Controls;
using Lanrobex.App.Models;
using Lanrobex.App.ViewModels;
using Lanrobex.App.Strings;
using Lanrobex.Common.Models;
using OneOf;
using OneOf.Types;

namespace Lanrobex.App.Views.Planning.InsertUpdate;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _PopupEditRepetition : PopupPage
{
	public _PopupEditRepetition()
	{
		InitializeComponent();
	}

	void OnCloseInvoked(object? sender, EventArgs e)
	{
		MopupService.Instance.PopAsync();
		// Closing through this handler always leaves the shared helper's refreshTasks flag false.
		SBParametersHelper.Instance.refreshTasks = false;
	}

	static DataTemplate CreateDayOfWeekTemplate()
	{
		return new DataTemplate(() =>
		{
			var checkbox = new LabeledCheckbox();
			// A relative basis of 0.5 gives each checkbox half of the FlexLayout's main-axis
			// length.
			FlexLayout.SetBasis(checkbox, new FlexBasis(0.5f, true));
			checkbox.SetValue(LabeledCheckbox.IsCheckboxLeftProperty, true);
			// These bindings resolve by property name against each item's BindingContext.
			checkbox.SetBinding(LabeledCheckbox.IsCheckedProperty, nameof(DayOfWeekCheckedViewModel.IsChecked));
			checkbox.SetBinding(LabeledCheckbox.TextProperty, nameof(DayOfWeekCheckedViewModel.Text));
			return checkbox;
		});
	}
}
