/*
 * Builds the popup's whole layout in code: two tappable frames show a start and an end time, with
 * OK and Cancel buttons below them. Every binding names a property of
 * PopupTimeSpanSelectorViewModel and resolves against the page's binding context. Each time frame
 * comes from BuildTimeFrame, and every part of a frame is enabled only while IsDateReadonly is
 * false. Resource lookups go through FindStaticResource, which checks page resources before
 * application resources.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanrobex.App.Controls;
using Lanrobex.App.ViewModels.Shared.Time;
using LocalizationResourceManager.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Mopups.Animations;
using Mopups.Pages;
using Syncfusion.Maui.Core;

namespace Lanrobex.App.Views.Shared.Time;

public partial class _PopupTimeSpanSelector : PopupPage
{
    /// <summary>
    /// Styles are added to the page's Resources before anything looks them up.
    /// DisabledHourLabelStyle is based on HourLabelStyle, and BuildTimeFrame applies
    /// TimeFrameStyle, so reordering these steps makes FindStaticResource throw.
    /// </summary>
    [MemberNotNull(nameof(popupTimeSpanSelector), nameof(FrameContainer), nameof(effectViewStartTime), nameof(effectViewEndTime))]
    private void InitializeComponent()
    {
        popupTimeSpanSelector = this;
        FrameContainer = new CustomFrame();
        effectViewStartTime = new CustomEffectsView();
        effectViewEndTime = new CustomEffectsView();

        CloseWhenBackgroundIsClicked = true;

        Animation = new ScaleAnimation
        {
            ScaleIn = 0.9,
            ScaleOut = 0.9,
            DurationIn = 200,
            DurationOut = 200
        };

        Resources.Add("TimeFrameStyle", new Style(typeof(SfEffectsView))
        {
            BasedOn = (Style)FindStaticResource("FrameEffectStyle"),
            Setters =
            {
                new Setter
                {
                    Property = Microsoft.Maui.Controls.View.HorizontalOptionsProperty,
                    Value = LayoutOptions.FillAndExpand
                }
            }
        });

        Style hourStyle = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = FindStaticResource("TextColor")
                },
                new Setter
                {
                    Property = Label.FontSizeProperty,
                    Value = FindStaticResource("BigSize")
                },
                new Setter
                {
                    Property = Label.HorizontalOptionsProperty,
                    Value = LayoutOptions.Center
                }
            }
        };

        Resources.Add("HourLabelStyle", hourStyle);

        Resources.Add("DisabledHourLabelStyle", new Style(typeof(Label))
        {
            BasedOn = (Style)FindStaticResource("HourLabelStyle"),
            Setters =
            {
                new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = FindStaticResource("DisabledTextColor")
                }
            }
        });

        #region FrameContainer

        FrameContainer.Margin = new Thickness(15, 0, 15, 0);
        FrameContainer.BackgroundColor = (Color)FindStaticResource("BackgroundColor");

        FrameContainer.MaximumWidthRequest = (double)FindStaticResource("VerticalLayoutWidth");

        FrameContainer.HorizontalOptions = LayoutOptions.FillAndExpand;
        FrameContainer.VerticalOptions = LayoutOptions.Center;

        #endregion

        #region TimeSpanPickerContainer

        var titleLabel = new Label
        {
            Style = (Style)FindStaticResource("TitleLabelStyle")
        };
        titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(PopupTimeSpanSelectorViewModel.Title)));

        var timesGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
            }
        };

        // EntryFrame StartTime
        timesGrid.Children.Add(BuildTimeFrame(
            effectViewStartTime,
            0,
            nameof(PopupTimeSpanSelectorViewModel.StartTimeHeaderText),
            nameof(PopupTimeSpanSelectorViewModel.StartTime),
            nameof(PopupTimeSpanSelectorViewModel.ExecuteRippleStartTimeMessageToken),
            effectViewStartTime_TouchUp));

        // EntryFrame EndTime
        timesGrid.Children.Add(BuildTimeFrame(
            effectViewEndTime,
            1,
            nameof(PopupTimeSpanSelectorViewModel.EndTimeHeaderText),
            nameof(PopupTimeSpanSelectorViewModel.EndTime),
            nameof(PopupTimeSpanSelectorViewModel.ExecuteRippleEndTimeMessageToken),
            effectViewEndTime_TouchUp));

        var stackLayout = new StackLayout
        {
            Children =
            {
                titleLabel,
                timesGrid
            }
        };

        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.Center,
            Content = stackLayout
        };
        Grid.SetRow(scrollView, 0);

        // Buttons stacklayout
        var okButton = new Button
        {
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        okButton.SetBinding(Button.TextProperty, Translate("Generic_OK"));
        okButton.SetBinding(Button.CommandProperty, new Binding(nameof(PopupTimeSpanSelectorViewModel.OkCommand)));

        var cancelButton = new Button
        {
            Margin = new Thickness(0),
            Style = (Style)FindStaticResource("ButtonOutline"),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        cancelButton.SetBinding(Button.TextProperty, Translate("Generic_Cancel"));
        cancelButton.SetBinding(Button.CommandProperty, new Binding(nameof(PopupTimeSpanSelectorViewModel.CancelCommand)));

        var buttonsLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 20,
            Margin = new Thickness(0, 20, 0, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Children =
            {
                okButton,
                cancelButton
            }
        };
        Grid.SetRow(buttonsLayout, 1);

        // Grid
        var grid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star)
            }
        };
        grid.Children.Add(scrollView);
        grid.Children.Add(buttonsLayout);

        FrameContainer.Content = grid;

        #endregion

        Content = FrameContainer;
    }

    /// <summary>
    /// Both frames come from this one builder: the three path arguments name the view-model
    /// properties for header text, displayed time and ripple token, and column selects the left or
    /// right cell.
    /// </summary>
    private CustomFrame BuildTimeFrame(
        CustomEffectsView effectsView,
        int column,
        string headerTextPath,
        string timePath,
        string executeRipplePath,
        EventHandler touchUp)
    {
        var inverseBoolConverter = (IValueConverter)FindStaticResource("InverseBoolConverter");

        var headerLabel = new CustomLabel
        {
            Style = (Style)FindStaticResource("FieldHeaderLabelStyle"),
            DisabledStyle = (Style)FindStaticResource("FieldHeaderDisabledLabelStyle"),
            HorizontalOptions = LayoutOptions.Center
        };
        headerLabel.SetBinding(Label.TextProperty, new Binding(headerTextPath));
        // The converter inverts IsDateReadonly, so the header is enabled only while the time is
        // editable; the same binding repeats on each part below.
        headerLabel.SetBinding(VisualElement.IsEnabledProperty,
            new Binding(nameof(PopupTimeSpanSelectorViewModel.IsDateReadonly), converter: inverseBoolConverter));

        var timeLabel = new CustomLabel
        {
            DisabledStyle = (Style)FindStaticResource("DisabledHourLabelStyle"),
            Style = (Style)FindStaticResource("HourLabelStyle")
        };
        timeLabel.SetBinding(Label.TextProperty,
            new Binding(timePath, converter: (IValueConverter)FindStaticResource("TimeSpanToShortTimeStringConverter")));
        timeLabel.SetBinding(VisualElement.IsEnabledProperty,
            new Binding(nameof(PopupTimeSpanSelectorViewModel.IsDateReadonly), converter: inverseBoolConverter));

        var modifyLabel = new CustomLabel
        {
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            DisabledStyle = (Style)FindStaticResource("DisabledButtonLabelStyle"),
            Style = (Style)FindStaticResource("ButtonLabelStyle")
        };
        modifyLabel.SetBinding(Label.TextProperty, Translate("Generic_Modify"));
        modifyLabel.SetBinding(VisualElement.IsEnabledProperty,
            new Binding(nameof(PopupTimeSpanSelectorViewModel.IsDateReadonly), converter: inverseBoolConverter));

        effectsView.SetBinding(VisualElement.IsEnabledProperty,
            new Binding(nameof(PopupTimeSpanSelectorViewModel.IsDateReadonly), converter: inverseBoolConverter));
        effectsView.Style = (Style)FindStaticResource("TimeFrameStyle");
        // This binding has no converter, so touches are ignored exactly when IsDateReadonly is
        // true.
        effectsView.SetBinding(SfEffectsView.ShouldIgnoreTouchesProperty,
            new Binding(nameof(PopupTimeSpanSelectorViewModel.IsDateReadonly)));
        effectsView.TouchUp += touchUp;
        effectsView.SetBinding(CustomEffectsView.ExecuteRippleMessageTokenProperty, new Binding(executeRipplePath));
        effectsView.SetValue(SfContentView.ContentProperty, new StackLayout
        {
            Children =
            {
                headerLabel,
                timeLabel,
                modifyLabel
            }
        });

        var frame = new CustomFrame
        {
            Style = (Style)FindStaticResource("EntryFrameStyle"),
            Padding = new Thickness(0),
            Content = effectsView
        };
        Grid.SetRow(frame, 0);
        Grid.SetColumn(frame, column);

        return frame;
    }

    private object FindStaticResource(string key)
    {
        // Page resources win, so a key also defined by the application resolves to the popup's own
        // style.
        if (Resources.TryGetValue(key, out var value))
            return value;

        if (Microsoft.Maui.Controls.Application.Current is not null && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out value))
            return value;

        // An absent key throws rather than returning null, so a missing resource fails while the
        // popup is built, not later during binding.
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }

    /// <summary>
    /// ProvideValue receives a null service provider and returns a binding whose text follows the
    /// translated key.
    /// </summary>
    private static BindingBase Translate(string key) =>
        ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null!);
}
