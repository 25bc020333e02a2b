/*
 * Builds the app-wide resource dictionary in code by adding colours, sizes, converters and styles
 * under string keys, then merges the chart dictionary. AddStyles reads colours and sizes back with
 * Resources[key], so those entries must exist before it runs. Each style copies the value it finds
 * at that moment. Every style is added under a key, so an element gets one only by naming that
 * key. Keys must be unique across all four methods, because Resources.Add rejects a key that is
 * already present.
 */
using Lanrobex.App.Converters;
using Lanrobex.App.Views.Dashboard;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.TinyIoC;

/// <summary>
/// The global resources of the app (what an App.xaml holds): the colours, sizes, styles and converters
/// that the pages read with StaticResource/DynamicResource, FindResource or GetColorFromRessource.
/// </summary>
public partial class MyApp
{
    partial void InitializeResources()
    {
        AddColors();
        AddSizes();
        // Converters depend on no other entry, so their place in this sequence doesn't matter;
        // only AddStyles reads entries added before it.
        AddConverters();
        AddStyles();

        // The chart colours, heights and styles are also read by pages outside the dashboard.
        Resources.MergedDictionaries.Add(new ResourceDictionaryForCharts());
    }

    /// <summary>
    /// Most entries are Color values. Those wrapped in SolidColorBrush are Brushes and fit
    /// Brush-typed properties rather than Color-typed ones.
    /// </summary>
    private void AddColors()
    {
        // Several keys below repeat this same hex value under other names (AccentColor,
        // ActiveColor, DefaultScheduleColor, the first appointment colour). Each is a separate
        // entry, so changing one leaves the others unchanged.
        Resources.Add("Primary", Color.FromArgb("#512BD4"));
        Resources.Add("PrimaryDark", Color.FromArgb("#3A1F99"));
        Resources.Add("PrimaryLight", Color.FromArgb("#E5DEFB"));
        Resources.Add("AccentColor", Color.FromArgb("#512BD4"));
        // Stored as a brush, unlike its neighbours, so it can't be used where a Color is expected.
        Resources.Add("ExtraLightAccentColor", new SolidColorBrush(Color.FromArgb("#EFEAFD")));
        Resources.Add("SecondaryColor", Color.FromArgb("#1ABC9C"));
        Resources.Add("SecondaryTextColor", Color.FromArgb("#FFFFFF"));
        Resources.Add("ActiveColor", Color.FromArgb("#512BD4"));
        Resources.Add("ActiveColorLight", Color.FromArgb("#D9CFFA"));
        Resources.Add("ActiveColorSemiLight", Color.FromArgb("#B4A2F2"));
        Resources.Add("InactiveColor", Color.FromArgb("#C8C8C8"));
        Resources.Add("ProColor", Color.FromArgb("#C25400"));

        Resources.Add("BackgroundColor", Color.FromArgb("#FFFFFF"));
        Resources.Add("BackgroundColorDark", Color.FromArgb("#F8F8F8"));
        Resources.Add("DisabledBackgroundColor", Color.FromArgb("#EEEEEE"));
        Resources.Add("DisabledBackgroundColorDark", Color.FromArgb("#E0E0E0"));
        Resources.Add("DisabledComponentBackgroundColor", Color.FromArgb("#F2F2F2"));
        Resources.Add("DisabledComponentSecondaryColor", Color.FromArgb("#BDBDBD"));
        // Color.FromArgb puts alpha first in an eight-digit string, so this backdrop is partly
        // transparent; it is also stored as a brush.
        Resources.Add("BackdropColor", new SolidColorBrush(Color.FromArgb("#80000000")));
        // Same ARGB form as the entry above, but kept as a plain Color.
        Resources.Add("BackdropDarkColor", Color.FromArgb("#D2000000"));
        Resources.Add("HighlightBackgroundColor", Color.FromArgb("#FFF59D"));
        Resources.Add("TransparentColor", Colors.Transparent);
        Resources.Add("WhiteColor", Colors.White);
        // Black and BlackColor hold the same value under two keys, so markup using either name
        // resolves.
        Resources.Add("Black", Colors.Black);
        Resources.Add("BlackColor", Colors.Black);

        // TextColor is the colour most label styles read, and the default of SpanStyle.
        Resources.Add("TextColor", Color.FromArgb("#303136"));
        Resources.Add("TextColorSub", Color.FromArgb("#79747E"));
        Resources.Add("TextColorDarkMode", Color.FromArgb("#FFFFFF"));
        // Eight-digit value: partly transparent white, read with alpha first.
        Resources.Add("TextColorSubDarkMode", Color.FromArgb("#B4FFFFFF"));
        Resources.Add("DisabledTextColor", Color.FromArgb("#9E9E9E"));
        Resources.Add("PlaceHolderTextColor", Color.FromArgb("#9E9E9E"));
        Resources.Add("RedTextColor", Color.FromArgb("#D32F2F"));
        Resources.Add("ToolbarItemColor", Color.FromArgb("#303136"));

        Resources.Add("BorderColor", Color.FromArgb("#E0E0E0"));
        Resources.Add("UncheckedBorderColor", Color.FromArgb("#9E9E9E"));
        Resources.Add("LightGrayColor", Color.FromArgb("#D3D3D3"));
        Resources.Add("ExtraLightGrayColor", Color.FromArgb("#EEEEEE"));
        Resources.Add("ExtraExtraLightGrayColor", Color.FromArgb("#F8F8F8"));
        Resources.Add("DarkGrayColor", Color.FromArgb("#616161"));
        Resources.Add("Gray100", Color.FromArgb("#E1E1E1"));
        Resources.Add("Gray900", Color.FromArgb("#212121"));
        Resources.Add("Gray950", Color.FromArgb("#141414"));
        Resources.Add("Yellow100", Color.FromArgb("#F7B548"));
        Resources.Add("Yellow100Accent", Color.FromArgb("#F7B548"));
        Resources.Add("YellowAccent", Color.FromArgb("#FFC107"));

        Resources.Add("SuccessColor", Color.FromArgb("#2E7D32"));
        Resources.Add("SuccessBackgroundColor", Color.FromArgb("#E8F5E9"));
        Resources.Add("InfoTextColor", Color.FromArgb("#01579B"));
        Resources.Add("InfoBackgroundColor", Color.FromArgb("#E1F5FE"));
        Resources.Add("InfoBorderColor", Color.FromArgb("#81D4FA"));
        Resources.Add("WarningColor", Color.FromArgb("#C25400"));
        Resources.Add("WarningBackgroundColor", Color.FromArgb("#FFF3E0"));
        Resources.Add("WarningBorderColor", Color.FromArgb("#FFCC80"));
        Resources.Add("CautionColor", Color.FromArgb("#FF9800"));
        // ErrorColor feeds ValidationErrorLabelStyle. RedTextColor and DangerColor hold the same
        // value as separate keys.
        Resources.Add("ErrorColor", Color.FromArgb("#D32F2F"));
        Resources.Add("ErrorBackgroundColor", Color.FromArgb("#FFEBEE"));
        Resources.Add("ErrorBorderColor", Color.FromArgb("#EF9A9A"));
        Resources.Add("DangerColor", Color.FromArgb("#D32F2F"));

        Resources.Add("DefaultScheduleColor", Color.FromArgb("#512BD4"));
        // A single List instance is stored, so every reader gets that same list, with ten colours
        // in a fixed order; changing it at run time changes it for all of them.
        Resources.Add("AppointmentColors", new List<Color>
        {
            Color.FromArgb("#512BD4"), Color.FromArgb("#1ABC9C"), Color.FromArgb("#3498DB"), Color.FromArgb("#9B59B6"),
            Color.FromArgb("#E67E22"), Color.FromArgb("#E74C3C"), Color.FromArgb("#F1C40F"), Color.FromArgb("#2ECC71"),
            Color.FromArgb("#34495E"), Color.FromArgb("#95A5A6"),
        });
    }

    /// <summary>
    /// The d suffix stores these as double, the type of FontSize and the size requests, so
    /// LabelStyle and SpanStyle pass them through their object parameter unchanged.
    /// </summary>
    private void AddSizes()
    {
        Resources.Add("MicroSize", 10d);
        Resources.Add("LittleSize", 12d);
        Resources.Add("MidMediumSize", 14d);
        Resources.Add("MediumSize", 16d);
        Resources.Add("LargeSize", 18d);
        Resources.Add("BigSize", 20d);
        Resources.Add("ExtraBigSize", 24d);
        Resources.Add("HugeSize", 32d);

        Resources.Add("VerticalLayoutWidth", 600d);
        Resources.Add("ToolbarComponentHeight", 40d);
        Resources.Add("ToolbarItemSizeD", 24d);
        // Thickness takes left, top, right, bottom: ToolbarRightIconMargin leaves 10 on the right
        // only, while ToolbarCenterItemMargin is zero all round.
        Resources.Add("ToolbarCenterItemMargin", new Thickness(0, 0, 0, 0));
        Resources.Add("ToolbarRightIconMargin", new Thickness(0, 0, 10, 0));
        // One-argument Thickness applies the same value on all four sides.
        Resources.Add("MediumThickness", new Thickness(10));
        Resources.Add("TinyThickness", new Thickness(2));

        // Typed constants: a lookup of these keys yields a real bool, where a literal in markup
        // would start as text.
        Resources.Add("TrueValue", true);
        Resources.Add("FalseValue", false);
        // An int, unlike the double sizes above.
        Resources.Add("ZeroInt", 0);
    }

    /// <summary>
    /// Each converter is one instance shared by every binding that names its key, so any state it
    /// kept would be shared across all of them.
    /// </summary>
    private void AddConverters()
    {
        Resources.Add("InverseBoolConverter", new InverseBoolConverter());
        Resources.Add("StringNotNullOrEmptyBoolConverter", new StringNotNullOrEmptyBoolConverter());
        Resources.Add("NotNullToBoolConverter", new NotNullToBoolConverter());
        Resources.Add("NullToBoolConverter", new NullToBoolConverter());
        Resources.Add("AnyTrueConverter", new AnyTrueConverter());
        // The key differs from the class name: markup asks for AnyFalseConverter and receives an
        // AnyFalseMultiConverter.
        Resources.Add("AnyFalseConverter", new AnyFalseMultiConverter());
        Resources.Add("AllTrueConverter", new AllTrueConverter());
        Resources.Add("CollectionToBoolConverter", new CollectionToBoolConverter());
        Resources.Add("CollectionToBoolInverseConverter", new CollectionToBoolInverseConverter());
        Resources.Add("CountToBoolConverter", new CountToBoolConverter());
        Resources.Add("BoolToEnumConverter", new BoolToEnumConverter());
        Resources.Add("BoolToObjectMultiConverter", new BoolToObjectMultiConverter());
        Resources.Add("BoolToGrayScaleSaturationInverseConverter", new BoolToGrayScaleSaturationInverseConverter());
        Resources.Add("BoolToFilterImageSourceConverter", new BoolToFilterImageSourceConverter());
        Resources.Add("CanceledLockedToBackgroundColorMultiConverter", new CanceledLockedToBackgroundColorMultiConverter());
        Resources.Add("DateToStringConverter", new DateToStringConverter());
        Resources.Add("DateToStringLongConverter", new DateToStringLongConverter());
        Resources.Add("DateToStringFullConverter", new DateToStringFullConverter());
        Resources.Add("DateToRemainingDayStringConverter", new DateToRemainingDayStringConverter());
        Resources.Add("IntToRemainingUnitStringConverter", new IntToRemainingUnitStringConverter());
        Resources.Add("TimeSpanToShortTimeStringConverter", new TimeSpanToShortTimeStringConverter());
        Resources.Add("DateIntervalConverter", new DateIntervalConverter());
        Resources.Add("DateIntervalTypeConverter", new DateIntervalTypeConverter());
        Resources.Add("DoubleToFloatConverter", new DoubleToFloatConverter());
        Resources.Add("MathExpressionConverter", new MathExpressionConverter());
    }

    /// <summary>
    /// Each style object is built once here and shared by every element that names its key.
    /// </summary>
    private void AddStyles()
    {
        // Labels
        Resources.Add("TitleLabelStyle", LabelStyle(Resources["BigSize"], "TextColor", FontAttributes.Bold));
        // SubTitle, Section and CategoryTitle styles get the same settings but are separate Style
        // objects, so each can be changed alone.
        Resources.Add("SubTitleLabelStyle", LabelStyle(Resources["LargeSize"], "TextColor", FontAttributes.Bold));
        Resources.Add("TitleDescriptionLabelStyle", LabelStyle(Resources["MidMediumSize"], "TextColorSub"));
        Resources.Add("SectionLabelStyle", LabelStyle(Resources["LargeSize"], "TextColor", FontAttributes.Bold));
        Resources.Add("CategoryTitleStyle", LabelStyle(Resources["LargeSize"], "TextColor", FontAttributes.Bold));
        Resources.Add("BigLabelStyle", LabelStyle(Resources["BigSize"], "TextColor"));
        // centered adds a fourth setter for horizontal text alignment; the other label styles
        // leave alignment at its default.
        Resources.Add("BigCenteredLabelStyle", LabelStyle(Resources["BigSize"], "TextColor", centered: true));
        Resources.Add("LargeLabelStyle", LabelStyle(Resources["LargeSize"], "TextColor"));
        Resources.Add("MediumLabelStyle", LabelStyle(Resources["MediumSize"], "TextColor"));
        Resources.Add("MediumCenteredLabelStyle", LabelStyle(Resources["MediumSize"], "TextColor", centered: true));
        Resources.Add("MidMediumLabelStyle", LabelStyle(Resources["MidMediumSize"], "TextColor"));
        // MidMediumTextStyle, BodyLabelStyle and TextStyle repeat the settings of
        // MidMediumLabelStyle under other keys.
        Resources.Add("MidMediumTextStyle", LabelStyle(Resources["MidMediumSize"], "TextColor"));
        Resources.Add("BodyLabelStyle", LabelStyle(Resources["MidMediumSize"], "TextColor"));
        Resources.Add("TextStyle", LabelStyle(Resources["MidMediumSize"], "TextColor"));
        Resources.Add("LittleLabelStyle", LabelStyle(Resources["LittleSize"], "TextColorSub"));
        Resources.Add("LittleCenteredLabelStyle", LabelStyle(Resources["LittleSize"], "TextColorSub", centered: true));
        // The enabled and disabled field headers differ only by their colour key.
        Resources.Add("FieldHeaderLabelStyle", LabelStyle(Resources["LittleSize"], "TextColorSub", FontAttributes.Bold));
        Resources.Add("FieldHeaderDisabledLabelStyle", LabelStyle(Resources["LittleSize"], "DisabledTextColor", FontAttributes.Bold));
        Resources.Add("FieldContentLabelStyle", LabelStyle(Resources["MediumSize"], "TextColor"));
        Resources.Add("ItemTitleLabelStyle", LabelStyle(Resources["MediumSize"], "TextColor", FontAttributes.Bold));
        Resources.Add("ItemBodyLabelStyle", LabelStyle(Resources["MidMediumSize"], "TextColor"));
        Resources.Add("ItemBodySubLabelStyle", LabelStyle(Resources["MidMediumSize"], "TextColorSub"));
        Resources.Add("ItemBodyMicroLabelStyle", LabelStyle(Resources["LittleSize"], "TextColorSub"));
        Resources.Add("ValidationErrorLabelStyle", LabelStyle(Resources["LittleSize"], "ErrorColor"));
        Resources.Add("NoDataLabelStyle", LabelStyle(Resources["MidMediumSize"], "TextColorSub", centered: true));
        Resources.Add("ButtonLabelStyle", LabelStyle(Resources["MidMediumSize"], "AccentColor", FontAttributes.Bold));
        Resources.Add("DisabledButtonLabelStyle", LabelStyle(Resources["MidMediumSize"], "DisabledTextColor", FontAttributes.Bold));
        Resources.Add("ImageLinkLabelStyle", LabelStyle(Resources["MidMediumSize"], "AccentColor"));
        Resources.Add("FilterCategoryLabelStyle", LabelStyle(Resources["MediumSize"], "TextColor", FontAttributes.Bold));
        Resources.Add("DefaultHintLabelStyle", LabelStyle(Resources["LittleSize"], "TextColorSub"));
        Resources.Add("PlaceholderHintLabelStyle", LabelStyle(Resources["MediumSize"], "PlaceHolderTextColor"));
        // Listed among the labels but targets LabeledImage and has no setters, so elements using
        // it keep their own defaults.
        Resources.Add("CustomToolbarSecondaryImageLabelStyle", new Style(typeof(Lanrobex.App.Controls.LabeledImage)));

        // Spans
        Resources.Add("LittleSpanStyle", SpanStyle(Resources["LittleSize"]));
        // SpanStyle falls back to TextColor when no colour key is given.
        Resources.Add("MidMediumSpanStyle", SpanStyle(Resources["MidMediumSize"]));
        Resources.Add("MediumSpanStyle", SpanStyle(Resources["MediumSize"]));
        // The one span style with a colour other than the default TextColor.
        Resources.Add("HyperlinkSpanStyle", SpanStyle(Resources["MidMediumSize"], "AccentColor"));

        // Buttons
        Resources.Add("ButtonStyle", ButtonStyle("AccentColor", "WhiteColor"));
        // Worked example: ButtonOutline gets a transparent background with AccentColor text and
        // border, while ButtonStyle gets an AccentColor background with WhiteColor text and
        // border.
        Resources.Add("ButtonOutline", ButtonStyle("TransparentColor", "AccentColor"));
        Resources.Add("ButtonRoundOutlineDiscreteStyle", ButtonStyle("TransparentColor", "TextColorSub"));
        Resources.Add("ButtonDanger", ButtonStyle("TransparentColor", "DangerColor"));
        Resources.Add("HyperlinkButtonStyle", ButtonStyle("TransparentColor", "AccentColor"));
        // Targets SfButton with no setters, so it only names the type.
        Resources.Add("ImageButtonStyle", new Style(typeof(Syncfusion.Maui.Buttons.SfButton)));
        // Square buttons: 64 by 64 for the full size, 48 by 48 for the mini.
        Resources.Add("FABStyle", FabStyle(64));
        Resources.Add("FABMiniStyle", FabStyle(48));

        // Frames and layouts
        Resources.Add("EntryFrameStyle", new Style(typeof(Lanrobex.App.Controls.CustomFrame)));
        // These frame, grid and effects-view styles carry no setters.
        Resources.Add("CustomFrameDetailStyle", new Style(typeof(Lanrobex.App.Controls.CustomFrame)));
        Resources.Add("CustomFrameDetailContentStyle", new Style(typeof(Grid)));
        Resources.Add("FrameEffectStyle", new Style(typeof(Lanrobex.App.Controls.CustomEffectsView)));
        // Sets Spacing to 20 on any StackLayout that names this key.
        Resources.Add("VerticalSpacingStyle", new Style(typeof(StackLayout)) { Setters = { new Setter { Property = StackLayout.SpacingProperty, Value = 20d } } });
        // The page background is the BackgroundColor value as it stood when this line ran.
        Resources.Add("DefaultContentPage", new Style(typeof(ContentPage)) { Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = Resources["BackgroundColor"] } } });
        // A Shadow object, not a Style: one instance shared wherever the key is used, black at 0.1
        // opacity, offset 2 downward with radius 4.
        Resources.Add("DefaultFrameShadow", new Shadow { Brush = new SolidColorBrush(Colors.Black), Opacity = 0.1f, Radius = 4, Offset = new Point(0, 2) });

        // Images
        Resources.Add("HeaderImageStyle", new Style(typeof(Image)) { Setters = { new Setter { Property = VisualElement.HeightRequestProperty, Value = 150d } } });
        // The height copies ToolbarItemSizeD (24) now, so a later change to that entry won't reach
        // this style.
        Resources.Add("ToolbarImageStyle", new Style(typeof(Image)) { Setters = { new Setter { Property = VisualElement.HeightRequestProperty, Value = Resources["ToolbarItemSizeD"] } } });
        // Uses a literal 24 rather than the size key, so the two stay equal only while both
        // numbers are the same.
        Resources.Add("IconStyle", new Style(typeof(Lanrobex.App.Controls.CustomImage)) { Setters = { new Setter { Property = VisualElement.HeightRequestProperty, Value = 24d } } });

        // Inputs
        Resources.Add("MainEntryStyle", new Style(typeof(Entry)) { Setters = { new Setter { Property = Entry.FontSizeProperty, Value = Resources["MediumSize"] } } });
        // Targets the masked entry type without setters.
        Resources.Add("MainMarkedEntryStyle", new Style(typeof(Syncfusion.Maui.Inputs.SfMaskedEntry)));
        // Tints check boxes with the AccentColor value.
        Resources.Add("CheckBoxStyle", new Style(typeof(CheckBox)) { Setters = { new Setter { Property = CheckBox.ColorProperty, Value = Resources["AccentColor"] } } });
        Resources.Add("SwitchStyleDisabledAppearsOn", new Style(typeof(Switch)));
        // Targets DefaultDatePicker and has no setters.
        Resources.Add("MinimalistPicker", new Style(typeof(DefaultDatePicker)));
    }

    /// <summary>
    /// fontSize is object because callers pass Resources[...] straight through. FontAttributes is
    /// always set, so even None overrides an inherited value. For example
    /// LabelStyle(Resources["LargeSize"], "TextColor", FontAttributes.Bold) gives size 18, the
    /// TextColor colour and bold.
    /// </summary>
    private Style LabelStyle(object fontSize, string textColorKey, FontAttributes fontAttributes = FontAttributes.None, bool centered = false)
    {
        var style = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontSizeProperty, Value = fontSize },
                new Setter { Property = Label.TextColorProperty, Value = Resources[textColorKey] },
                new Setter { Property = Label.FontAttributesProperty, Value = fontAttributes },
            }
        };

        // The only optional setter, so uncentered label styles have exactly three.
        if (centered)
            style.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });

        return style;
    }

    /// <summary>
    /// Two setters only: size and colour, with no font attributes.
    /// </summary>
    private Style SpanStyle(object fontSize, string textColorKey = "TextColor")
    {
        return new Style(typeof(Span))
        {
            Setters =
            {
                new Setter { Property = Span.FontSizeProperty, Value = fontSize },
                new Setter { Property = Span.TextColorProperty, Value = Resources[textColorKey] },
            }
        };
    }

    /// <summary>
    /// The border takes the same key as the text, so outline buttons draw their edge in the text
    /// colour.
    /// </summary>
    private Style ButtonStyle(string backgroundColorKey, string textColorKey)
    {
        return new Style(typeof(Button))
        {
            Setters =
            {
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Resources[backgroundColorKey] },
                new Setter { Property = Button.TextColorProperty, Value = Resources[textColorKey] },
                new Setter { Property = Button.BorderColorProperty, Value = Resources[textColorKey] },
            }
        };
    }

    /// <summary>
    /// Static because it reads no resource entry; only the size differs between the two FAB styles.
    /// </summary>
    private static Style FabStyle(double size)
    {
        return new Style(typeof(_FloatingActionButton))
        {
            Setters =
            {
                new Setter { Property = VisualElement.WidthRequestProperty, Value = size },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = size },
            }
        };
    }
}
