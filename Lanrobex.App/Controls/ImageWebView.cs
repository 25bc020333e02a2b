/*
 * Shows an embedded resource in a WebView by putting its text into an HTML template. Changing
 * ResourceImageName or the binding context rebuilds Source from the current name.
 */
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Controls;

public class ImageWebView : WebView
{


	/// <summary>
	/// The change callback rebuilds the page even when a binding sets the value without going
	/// through the property setter.
	/// </summary>
	public static readonly BindableProperty ResourceImageNameProperty =
		BindableProperty.Create(
			nameof(ResourceImageName),
			typeof(string),
			typeof(ImageWebView),
			string.Empty, BindingMode.OneWay,
			propertyChanged: (bindable, oldValue, newValue) => ((ImageWebView)bindable).SetHtmlSource((string)newValue));

	public string ResourceImageName
	{
		get => (string)GetValue(ResourceImageNameProperty);
		set
		{
			SetHtmlSource(value);
			SetValue(ResourceImageNameProperty, value);
		}
	}


	public ImageWebView() { }


	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();

		SetHtmlSource(ResourceImageName);
	}

	private void SetHtmlSource(string resourceImageName)
	{
		// Every placeholder in the template gets the resource's text, and assigning a new Source
		// reloads the view.
		Source = new HtmlWebViewSource
		{
			Html = ResourceHelper.ReadResource("page_with_centered_content.html")
				.Replace("{centered_content_html}", ResourceHelper.ReadResource(resourceImageName))
		};
	}
}
