/*
 * A content view that works as a toggle drawn with images. It exposes a checked flag and paired
 * checked and unchecked values for image, background and stroke, all as bindable properties. The
 * button's click handler flips the flag, and because the flag binds two-way by default, the new
 * state flows back to any bound source.
 */
using Syncfusion.Maui.Buttons;

namespace Lanrobex.App.Controls;

public partial class ImageCheckbox : ContentView
{
	/// <summary>
	/// Two-way by default, so a binding declared without a mode also writes each toggle back to its
	/// source. The control starts unchecked.
	/// </summary>
	public static readonly BindableProperty IsCheckedProperty =
		BindableProperty.Create(nameof(IsChecked), typeof(bool),
			typeof(ImageCheckbox), false, BindingMode.TwoWay);

	/// <summary>
	/// One-way, so values flow only from the binding source into the control. The default is null
	/// until a source or setter supplies an image.
	/// </summary>
	public static readonly BindableProperty CheckedImageSourceProperty =
		BindableProperty.Create(nameof(CheckedImageSource), typeof(ImageSource),
			typeof(ImageCheckbox), default(ImageSource), BindingMode.OneWay);

	public static readonly BindableProperty UncheckedImageSourceProperty =
		BindableProperty.Create(nameof(UncheckedImageSource), typeof(ImageSource),
			typeof(ImageCheckbox), default(ImageSource), BindingMode.OneWay);

	public static readonly BindableProperty CheckedBackgroundProperty =
		BindableProperty.Create(nameof(CheckedBackground), typeof(Brush),
			typeof(SfButton), new SolidColorBrush(Color.FromArgb("#512BD4")));

	public static readonly BindableProperty UncheckedBackgroundProperty =
		BindableProperty.Create(nameof(UncheckedBackground), typeof(Brush),
			typeof(SfButton), new SolidColorBrush(Color.FromArgb("#512BD4")));

	public static readonly BindableProperty CheckedStrokeProperty =
		BindableProperty.Create(nameof(CheckedStroke), typeof(Brush),
			typeof(Syncfusion.Maui.Core.ButtonBase), new SolidColorBrush(Color.FromArgb("#79747E")));

	public static readonly BindableProperty UncheckedStrokeProperty =
		BindableProperty.Create(nameof(UncheckedStroke), typeof(Brush),
			typeof(Syncfusion.Maui.Core.ButtonBase), new SolidColorBrush(Color.FromArgb("#79747E")));

	public bool IsChecked
	{

		get { return (bool)GetValue(IsCheckedProperty); }
		set { SetValue(IsCheckedProperty, value); }
	}

	public ImageSource CheckedImageSource
	{
		get { return (ImageSource)GetValue(CheckedImageSourceProperty); }
		set { SetValue(CheckedImageSourceProperty, value); }
	}

	public ImageSource UncheckedImageSource
	{
		get { return (ImageSource)GetValue(UncheckedImageSourceProperty); }
		set { SetValue(UncheckedImageSourceProperty, value); }
	}

	public Brush CheckedBackground
	{
		get { return (Brush)GetValue(CheckedBackgroundProperty); }
		set { SetValue(CheckedBackgroundProperty, value); }
	}

	public Brush UncheckedBackground
	{
		get { return (Brush)GetValue(UncheckedBackgroundProperty); }
		set { SetValue(UncheckedBackgroundProperty, value); }
	}

	public Brush CheckedStroke
	{
		get { return (Brush)GetValue(CheckedStrokeProperty); }
		set { SetValue(CheckedStrokeProperty, value); }
	}

	public Brush UncheckedStroke
	{
		get { return (Brush)GetValue(UncheckedStrokeProperty); }
		set { SetValue(UncheckedStrokeProperty, value); }
	}

	/// <summary>
	/// InitializeComponent loads the XAML markup and connects its event handlers, including the
	/// click handler below, so it must run first.
	/// </summary>
	public ImageCheckbox()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Negation turns false into true and true into false. The property setter goes through
	/// SetValue, which notifies bindings of the change.
	/// </summary>
	void SfButton_Clicked(System.Object sender, System.EventArgs e)
	{
		IsChecked = !IsChecked;
	}
}
