// Stand-in for Microsoft.Maui.Controls (MAUI is not served here): the leaf controls (Label, Button, Entry, Picker, ...);
// their properties are bindable values, their events are raised by the Send* methods or by the value changes MAUI raises them for.
using System.Collections;
using System.Windows.Input;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls
{
    internal static class BP
    {
        internal static BindableProperty Create<T>(string name, Type owner, T defaultValue = default, BindingMode mode = BindingMode.OneWay,
            BindableProperty.BindingPropertyChangedDelegate changed = null, BindableProperty.CoerceValueDelegate coerce = null)
            => BindableProperty.Create(name, typeof(T), owner, defaultValue, mode, propertyChanged: changed, coerceValue: coerce);
    }

    [Flags]
    public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }

    public enum NamedSize { Default, Micro, Small, Medium, Large, Body, Header, Title, Subtitle, Caption }

    public class FontSizeConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            var s = value?.ToString();
            if (double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d)) return d;
            // A string that is neither a number nor a NamedSize name gives 14 in this stub. MAUI's
            // FontSizeConverter throws for such a string.
            return Enum.TryParse<NamedSize>(s, true, out var named) ? Device.GetNamedSize(named, typeof(Label)) : 14d;
        }
    }

    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";
        public const string WinUI = "WinUI";
        public const string MacCatalyst = "MacCatalyst";
        public const string Tizen = "Tizen";

        /// <summary>
        /// This is fixed at Android whatever the host is. MAUI reports the platform the app is
        /// actually running on.
        /// </summary>
        public static string RuntimePlatform => Android;

        /// <summary>
        /// The sizes come from a fixed table, and the element type is ignored. For example, Medium
        /// always gives 16. MAUI asks the platform's named-size service, so its values depend on
        /// the platform and the element.
        /// </summary>
        public static double GetNamedSize(NamedSize size, Type targetElementType) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Medium => 16, NamedSize.Large => 20,
            NamedSize.Body => 14, NamedSize.Header => 24, NamedSize.Title => 22, NamedSize.Subtitle => 18, NamedSize.Caption => 12, _ => 14,
        };

        public static double GetNamedSize(NamedSize size, Element targetElement) => GetNamedSize(size, targetElement?.GetType());

        /// <summary>
        /// This runs the action at once, on the calling thread, before it returns. MAUI queues the
        /// action on the main thread and returns without waiting for it.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) => action();

        public static void StartTimer(TimeSpan interval, Func<bool> callback)
            => (Application.Current?.Dispatcher ?? new Dispatching.Dispatcher()).StartTimer(interval, callback);
    }

    public class Label : View, ILabel, IPadding
    {
        public static readonly BindableProperty TextProperty = BP.Create<string>(nameof(Text), typeof(Label));
        public static readonly BindableProperty FormattedTextProperty = BP.Create<FormattedString>(nameof(FormattedText), typeof(Label),
            changed: (b, o, n) => { if (n is FormattedString f) ((Label)b).AddLogicalChildInternal(f); });
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(Label));
        public static readonly BindableProperty FontSizeProperty = BP.Create<double>(nameof(FontSize), typeof(Label), 14d);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(Label));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<FontAttributes>(nameof(FontAttributes), typeof(Label));
        public static readonly BindableProperty FontAutoScalingEnabledProperty = BP.Create<bool>(nameof(FontAutoScalingEnabled), typeof(Label), true);
        public static readonly BindableProperty LineBreakModeProperty = BP.Create<LineBreakMode>(nameof(LineBreakMode), typeof(Label), LineBreakMode.WordWrap);
        public static readonly BindableProperty MaxLinesProperty = BP.Create<int>(nameof(MaxLines), typeof(Label), -1);
        public static readonly BindableProperty LineHeightProperty = BP.Create<double>(nameof(LineHeight), typeof(Label), -1d);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BP.Create<TextAlignment>(nameof(HorizontalTextAlignment), typeof(Label));
        public static readonly BindableProperty VerticalTextAlignmentProperty = BP.Create<TextAlignment>(nameof(VerticalTextAlignment), typeof(Label));
        public static readonly BindableProperty TextDecorationsProperty = BP.Create<TextDecorations>(nameof(TextDecorations), typeof(Label));
        public static readonly BindableProperty TextTypeProperty = BP.Create<TextType>(nameof(TextType), typeof(Label));
        public static readonly BindableProperty TextTransformProperty = BP.Create<TextTransform>(nameof(TextTransform), typeof(Label));
        public static readonly BindableProperty CharacterSpacingProperty = BP.Create<double>(nameof(CharacterSpacing), typeof(Label));
        public static readonly BindableProperty PaddingProperty = BP.Create<Thickness>(nameof(Padding), typeof(Label));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public FormattedString FormattedText { get => (FormattedString)GetValue(FormattedTextProperty); set => SetValue(FormattedTextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public bool FontAutoScalingEnabled { get => (bool)GetValue(FontAutoScalingEnabledProperty); set => SetValue(FontAutoScalingEnabledProperty, value); }
        public LineBreakMode LineBreakMode { get => (LineBreakMode)GetValue(LineBreakModeProperty); set => SetValue(LineBreakModeProperty, value); }
        public int MaxLines { get => (int)GetValue(MaxLinesProperty); set => SetValue(MaxLinesProperty, value); }
        public double LineHeight { get => (double)GetValue(LineHeightProperty); set => SetValue(LineHeightProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
        public TextDecorations TextDecorations { get => (TextDecorations)GetValue(TextDecorationsProperty); set => SetValue(TextDecorationsProperty, value); }
        public TextType TextType { get => (TextType)GetValue(TextTypeProperty); set => SetValue(TextTypeProperty, value); }
        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }
        public double CharacterSpacing { get => (double)GetValue(CharacterSpacingProperty); set => SetValue(CharacterSpacingProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
    }

    public class GestureElement : Element
    {
        public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
    }

    [ContentProperty(nameof(Text))]
    public class Span : GestureElement
    {
        public static readonly BindableProperty TextProperty = BP.Create<string>(nameof(Text), typeof(Span), "");
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(Span));
        public static readonly BindableProperty BackgroundColorProperty = BP.Create<Color>(nameof(BackgroundColor), typeof(Span));
        public static readonly BindableProperty FontSizeProperty = BP.Create<double>(nameof(FontSize), typeof(Span), 14d);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(Span));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<FontAttributes>(nameof(FontAttributes), typeof(Span));
        public static readonly BindableProperty TextDecorationsProperty = BP.Create<TextDecorations>(nameof(TextDecorations), typeof(Span));
        public static readonly BindableProperty LineHeightProperty = BP.Create<double>(nameof(LineHeight), typeof(Span), -1d);
        public static readonly BindableProperty CharacterSpacingProperty = BP.Create<double>(nameof(CharacterSpacing), typeof(Span));
        public static readonly BindableProperty TextTransformProperty = BP.Create<TextTransform>(nameof(TextTransform), typeof(Span));
        public static readonly BindableProperty StyleProperty = BP.Create<Style>(nameof(Style), typeof(Span), changed: (b, o, n) => (n as Style)?.Apply(b));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public TextDecorations TextDecorations { get => (TextDecorations)GetValue(TextDecorationsProperty); set => SetValue(TextDecorationsProperty, value); }
        public double LineHeight { get => (double)GetValue(LineHeightProperty); set => SetValue(LineHeightProperty, value); }
        public double CharacterSpacing { get => (double)GetValue(CharacterSpacingProperty); set => SetValue(CharacterSpacingProperty, value); }
        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }
        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }
    }

    [ContentProperty(nameof(Spans))]
    public class FormattedString : Element
    {
        readonly ChildrenList<Span> spans;
        public FormattedString() => spans = new ChildrenList<Span>(this);
        public IList<Span> Spans => spans;
        public static implicit operator FormattedString(string text) => new FormattedString { Spans = { new Span { Text = text } } };
        public static explicit operator string(FormattedString formatted) => formatted?.ToString();
        public override string ToString() => string.Concat(spans.Select(s => s.Text));
    }

    public class Button : View, IButton, IPadding
    {
        public static readonly BindableProperty TextProperty = BP.Create<string>(nameof(Text), typeof(Button));
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(Button));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(Button));
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(Button));
        public static readonly BindableProperty FontSizeProperty = BP.Create<double>(nameof(FontSize), typeof(Button), 14d);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(Button));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<FontAttributes>(nameof(FontAttributes), typeof(Button));
        public static readonly BindableProperty BorderColorProperty = BP.Create<Color>(nameof(BorderColor), typeof(Button));
        public static readonly BindableProperty BorderWidthProperty = BP.Create<double>(nameof(BorderWidth), typeof(Button), -1d);
        public static readonly BindableProperty CornerRadiusProperty = BP.Create<int>(nameof(CornerRadius), typeof(Button), -1);
        public static readonly BindableProperty ImageSourceProperty = BP.Create<ImageSource>(nameof(ImageSource), typeof(Button));
        public static readonly BindableProperty PaddingProperty = BP.Create<Thickness>(nameof(Padding), typeof(Button));
        public static readonly BindableProperty LineBreakModeProperty = BP.Create<LineBreakMode>(nameof(LineBreakMode), typeof(Button), LineBreakMode.NoWrap);
        public static readonly BindableProperty TextTransformProperty = BP.Create<TextTransform>(nameof(TextTransform), typeof(Button), TextTransform.Default);
        public static readonly BindableProperty CharacterSpacingProperty = BP.Create<double>(nameof(CharacterSpacing), typeof(Button));
        public static readonly BindableProperty ContentLayoutProperty = BP.Create<ButtonContentLayout>(nameof(ContentLayout), typeof(Button), new ButtonContentLayout(ButtonContentLayout.ImagePosition.Left, 10));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public LineBreakMode LineBreakMode { get => (LineBreakMode)GetValue(LineBreakModeProperty); set => SetValue(LineBreakModeProperty, value); }
        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }
        public double CharacterSpacing { get => (double)GetValue(CharacterSpacingProperty); set => SetValue(CharacterSpacingProperty, value); }
        public ButtonContentLayout ContentLayout { get => (ButtonContentLayout)GetValue(ContentLayoutProperty); set => SetValue(ContentLayoutProperty, value); }
        public bool IsPressed { get; private set; }

        public event EventHandler Clicked;
        public event EventHandler Pressed;
        public event EventHandler Released;

        /// <summary>What a tap does: Clicked, then the Command when it can execute.</summary>
        public void SendClicked()
        {
            if (!IsEnabled) return;
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
        }

        public void SendPressed() { IsPressed = true; Pressed?.Invoke(this, EventArgs.Empty); }
        public void SendReleased() { IsPressed = false; Released?.Invoke(this, EventArgs.Empty); }

        public sealed class ButtonContentLayout
        {
            public enum ImagePosition { Left, Top, Right, Bottom }
            public ButtonContentLayout(ImagePosition position, double spacing) { Position = position; Spacing = spacing; }
            public ImagePosition Position { get; }
            public double Spacing { get; }
        }
    }

    public class ImageButton : View, IImageButton, IPadding
    {
        public static readonly BindableProperty SourceProperty = BP.Create<ImageSource>(nameof(Source), typeof(ImageButton));
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(ImageButton));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(ImageButton));
        public static readonly BindableProperty AspectProperty = BP.Create<Aspect>(nameof(Aspect), typeof(ImageButton));
        public static readonly BindableProperty BorderColorProperty = BP.Create<Color>(nameof(BorderColor), typeof(ImageButton));
        public static readonly BindableProperty BorderWidthProperty = BP.Create<double>(nameof(BorderWidth), typeof(ImageButton), -1d);
        public static readonly BindableProperty CornerRadiusProperty = BP.Create<int>(nameof(CornerRadius), typeof(ImageButton));
        public static readonly BindableProperty PaddingProperty = BP.Create<Thickness>(nameof(Padding), typeof(ImageButton));

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        public event EventHandler Clicked;
        public event EventHandler Pressed;
        public event EventHandler Released;

        public void SendClicked()
        {
            if (!IsEnabled) return;
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
        }
        public void SendPressed() => Pressed?.Invoke(this, EventArgs.Empty);
        public void SendReleased() => Released?.Invoke(this, EventArgs.Empty);
    }

    public class Image : View, IImage
    {
        public static readonly BindableProperty SourceProperty = BP.Create<ImageSource>(nameof(Source), typeof(Image));
        public static readonly BindableProperty AspectProperty = BP.Create<Aspect>(nameof(Aspect), typeof(Image), Aspect.AspectFit);
        public static readonly BindableProperty IsOpaqueProperty = BP.Create<bool>(nameof(IsOpaque), typeof(Image));
        public static readonly BindableProperty IsAnimationPlayingProperty = BP.Create<bool>(nameof(IsAnimationPlaying), typeof(Image));
        public static readonly BindableProperty IsLoadingProperty = BP.Create<bool>(nameof(IsLoading), typeof(Image));

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
        public bool IsOpaque { get => (bool)GetValue(IsOpaqueProperty); set => SetValue(IsOpaqueProperty, value); }
        public bool IsAnimationPlaying { get => (bool)GetValue(IsAnimationPlayingProperty); set => SetValue(IsAnimationPlayingProperty, value); }
        public bool IsLoading => (bool)GetValue(IsLoadingProperty);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
        public string OldTextValue { get; }
        public string NewTextValue { get; }
    }

    public class InputView : View, ITextInput
    {
        public static readonly BindableProperty TextProperty = BP.Create<string>(nameof(Text), typeof(InputView), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((InputView)b).OnTextChanged((string)o, (string)n));
        public static readonly BindableProperty PlaceholderProperty = BP.Create<string>(nameof(Placeholder), typeof(InputView));
        public static readonly BindableProperty PlaceholderColorProperty = BP.Create<Color>(nameof(PlaceholderColor), typeof(InputView));
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(InputView));
        public static readonly BindableProperty KeyboardProperty = BP.Create<Keyboard>(nameof(Keyboard), typeof(InputView), Keyboard.Default);
        public static readonly BindableProperty IsReadOnlyProperty = BP.Create<bool>(nameof(IsReadOnly), typeof(InputView));
        public static readonly BindableProperty MaxLengthProperty = BP.Create<int>(nameof(MaxLength), typeof(InputView), int.MaxValue);
        public static readonly BindableProperty IsSpellCheckEnabledProperty = BP.Create<bool>(nameof(IsSpellCheckEnabled), typeof(InputView), true);
        public static readonly BindableProperty IsTextPredictionEnabledProperty = BP.Create<bool>(nameof(IsTextPredictionEnabled), typeof(InputView), true);
        public static readonly BindableProperty CharacterSpacingProperty = BP.Create<double>(nameof(CharacterSpacing), typeof(InputView));
        public static readonly BindableProperty TextTransformProperty = BP.Create<TextTransform>(nameof(TextTransform), typeof(InputView), TextTransform.Default);
        public static readonly BindableProperty FontSizeProperty = BP.Create<double>(nameof(FontSize), typeof(InputView), 14d);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(InputView));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<FontAttributes>(nameof(FontAttributes), typeof(InputView));
        public static readonly BindableProperty FontAutoScalingEnabledProperty = BP.Create<bool>(nameof(FontAutoScalingEnabled), typeof(InputView), true);
        public static readonly BindableProperty CursorPositionProperty = BP.Create<int>(nameof(CursorPosition), typeof(InputView));
        public static readonly BindableProperty SelectionLengthProperty = BP.Create<int>(nameof(SelectionLength), typeof(InputView));
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BP.Create<TextAlignment>(nameof(HorizontalTextAlignment), typeof(InputView));
        public static readonly BindableProperty VerticalTextAlignmentProperty = BP.Create<TextAlignment>(nameof(VerticalTextAlignment), typeof(InputView), TextAlignment.Center);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public Color PlaceholderColor { get => (Color)GetValue(PlaceholderColorProperty); set => SetValue(PlaceholderColorProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public bool IsSpellCheckEnabled { get => (bool)GetValue(IsSpellCheckEnabledProperty); set => SetValue(IsSpellCheckEnabledProperty, value); }
        public bool IsTextPredictionEnabled { get => (bool)GetValue(IsTextPredictionEnabledProperty); set => SetValue(IsTextPredictionEnabledProperty, value); }
        public double CharacterSpacing { get => (double)GetValue(CharacterSpacingProperty); set => SetValue(CharacterSpacingProperty, value); }
        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public bool FontAutoScalingEnabled { get => (bool)GetValue(FontAutoScalingEnabledProperty); set => SetValue(FontAutoScalingEnabledProperty, value); }
        public int CursorPosition { get => (int)GetValue(CursorPositionProperty); set => SetValue(CursorPositionProperty, value); }
        public int SelectionLength { get => (int)GetValue(SelectionLengthProperty); set => SetValue(SelectionLengthProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        protected virtual void OnTextChanged(string oldValue, string newValue) => TextChanged?.Invoke(this, new TextChangedEventArgs(oldValue, newValue));

        /// <summary>
        /// There is no soft keyboard in this stub, so these three calls always report false. MAUI
        /// asks the platform whether the keyboard is showing, or whether it could be shown or
        /// hidden.
        /// </summary>
        public bool IsSoftInputShowing() => false;
        public Task<bool> ShowSoftInputAsync() => Task.FromResult(false);
        public Task<bool> HideSoftInputAsync() => Task.FromResult(false);
    }

    public class Entry : InputView, IEntry
    {
        public static readonly BindableProperty IsPasswordProperty = BP.Create<bool>(nameof(IsPassword), typeof(Entry));
        public static readonly BindableProperty ReturnTypeProperty = BP.Create<ReturnType>(nameof(ReturnType), typeof(Entry));
        public static readonly BindableProperty ReturnCommandProperty = BP.Create<ICommand>(nameof(ReturnCommand), typeof(Entry));
        public static readonly BindableProperty ReturnCommandParameterProperty = BP.Create<object>(nameof(ReturnCommandParameter), typeof(Entry));
        public static readonly BindableProperty ClearButtonVisibilityProperty = BP.Create<ClearButtonVisibility>(nameof(ClearButtonVisibility), typeof(Entry));

        public bool IsPassword { get => (bool)GetValue(IsPasswordProperty); set => SetValue(IsPasswordProperty, value); }
        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }
        public ICommand ReturnCommand { get => (ICommand)GetValue(ReturnCommandProperty); set => SetValue(ReturnCommandProperty, value); }
        public object ReturnCommandParameter { get => GetValue(ReturnCommandParameterProperty); set => SetValue(ReturnCommandParameterProperty, value); }
        public ClearButtonVisibility ClearButtonVisibility { get => (ClearButtonVisibility)GetValue(ClearButtonVisibilityProperty); set => SetValue(ClearButtonVisibilityProperty, value); }

        public event EventHandler Completed;

        public void SendCompleted()
        {
            if (!IsEnabled) return;
            Completed?.Invoke(this, EventArgs.Empty);
            if (ReturnCommand?.CanExecute(ReturnCommandParameter) == true) ReturnCommand.Execute(ReturnCommandParameter);
        }
    }

    public enum EditorAutoSizeOption { Disabled, TextChanges }

    public class Editor : InputView, IEditor
    {
        public static readonly BindableProperty AutoSizeProperty = BP.Create<EditorAutoSizeOption>(nameof(AutoSize), typeof(Editor));
        public EditorAutoSizeOption AutoSize { get => (EditorAutoSizeOption)GetValue(AutoSizeProperty); set => SetValue(AutoSizeProperty, value); }
        public event EventHandler Completed;
        public void SendCompleted() => Completed?.Invoke(this, EventArgs.Empty);
    }

    public class SearchBar : InputView, ISearchBar
    {
        public static readonly BindableProperty SearchCommandProperty = BP.Create<ICommand>(nameof(SearchCommand), typeof(SearchBar));
        public static readonly BindableProperty SearchCommandParameterProperty = BP.Create<object>(nameof(SearchCommandParameter), typeof(SearchBar));
        public static readonly BindableProperty CancelButtonColorProperty = BP.Create<Color>(nameof(CancelButtonColor), typeof(SearchBar));
        public static readonly BindableProperty SearchIconColorProperty = BP.Create<Color>(nameof(SearchIconColor), typeof(SearchBar));

        public ICommand SearchCommand { get => (ICommand)GetValue(SearchCommandProperty); set => SetValue(SearchCommandProperty, value); }
        public object SearchCommandParameter { get => GetValue(SearchCommandParameterProperty); set => SetValue(SearchCommandParameterProperty, value); }
        public Color CancelButtonColor { get => (Color)GetValue(CancelButtonColorProperty); set => SetValue(CancelButtonColorProperty, value); }
        public Color SearchIconColor { get => (Color)GetValue(SearchIconColorProperty); set => SetValue(SearchIconColorProperty, value); }

        public event EventHandler SearchButtonPressed;

        /// <summary>
        /// This stub raises SearchButtonPressed even when SearchCommand cannot execute. MAUI
        /// returns early in that case, and raises neither the command nor the event.
        /// </summary>
        public void OnSearchButtonPressed()
        {
            if (SearchCommand?.CanExecute(SearchCommandParameter) == true) SearchCommand.Execute(SearchCommandParameter);
            SearchButtonPressed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(bool value) => Value = value;
        public bool Value { get; }
    }

    public class CheckBox : View, ICheckBox
    {
        public static readonly BindableProperty IsCheckedProperty = BP.Create<bool>(nameof(IsChecked), typeof(CheckBox), false, BindingMode.TwoWay,
            changed: (b, o, n) => ((CheckBox)b).CheckedChanged?.Invoke(b, new CheckedChangedEventArgs((bool)n)));
        public static readonly BindableProperty ColorProperty = BP.Create<Color>(nameof(Color), typeof(CheckBox));

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;
    }

    [ContentProperty(nameof(Content))]
    public class RadioButton : TemplatedView, IRadioButton
    {
        public const string CheckedVisualState = "Checked";
        public const string UncheckedVisualState = "Unchecked";

        public static readonly BindableProperty ContentProperty = BP.Create<object>(nameof(Content), typeof(RadioButton));
        public static readonly BindableProperty ValueProperty = BP.Create<object>(nameof(Value), typeof(RadioButton));
        public static readonly BindableProperty IsCheckedProperty = BP.Create<bool>(nameof(IsChecked), typeof(RadioButton), false, BindingMode.TwoWay,
            changed: (b, o, n) => ((RadioButton)b).OnIsCheckedChanged((bool)n));
        public static readonly BindableProperty GroupNameProperty = BP.Create<string>(nameof(GroupName), typeof(RadioButton));
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(RadioButton));
        public static readonly BindableProperty FontSizeProperty = BP.Create<double>(nameof(FontSize), typeof(RadioButton), 14d);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(RadioButton));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<FontAttributes>(nameof(FontAttributes), typeof(RadioButton));
        public static readonly BindableProperty BorderColorProperty = BP.Create<Color>(nameof(BorderColor), typeof(RadioButton));
        public static readonly BindableProperty BorderWidthProperty = BP.Create<double>(nameof(BorderWidth), typeof(RadioButton), -1d);
        public static readonly BindableProperty CornerRadiusProperty = BP.Create<int>(nameof(CornerRadius), typeof(RadioButton), -1);
        public static readonly BindableProperty CharacterSpacingProperty = BP.Create<double>(nameof(CharacterSpacing), typeof(RadioButton));
        public static readonly BindableProperty TextTransformProperty = BP.Create<TextTransform>(nameof(TextTransform), typeof(RadioButton));

        /// <summary>
        /// This stub's default template is an empty Grid. MAUI's default template draws the radio
        /// indicator and a content presenter.
        /// </summary>
        public static ControlTemplate DefaultTemplate { get; set; } = new ControlTemplate(() => new Grid());

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public string GroupName { get => (string)GetValue(GroupNameProperty); set => SetValue(GroupNameProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public double CharacterSpacing { get => (double)GetValue(CharacterSpacingProperty); set => SetValue(CharacterSpacingProperty, value); }
        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }

        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        void OnIsCheckedChanged(bool isChecked)
        {
            if (isChecked && Parent != null)
            {
                // Radio buttons of a group (same GroupName, or same parent when unnamed) uncheck each other.
                var root = Parent;
                IEnumerable<Element> scope = GroupName == null ? root.LogicalChildren : Root(root).Descendants();
                foreach (var other in scope.OfType<RadioButton>())
                    if (!ReferenceEquals(other, this) && other.GroupName == GroupName && other.IsChecked) other.IsChecked = false;
            }
            CheckedChanged?.Invoke(this, new CheckedChangedEventArgs(isChecked));
        }

        static Element Root(Element e)
        {
            while (e.Parent != null && e is not Page) e = e.Parent;
            return e;
        }
    }

    public static class RadioButtonGroup
    {
        /// <summary>
        /// In this stub, both attached properties are only stored values. Nothing here passes
        /// GroupName on to child radio buttons or updates SelectedValue, which MAUI's group
        /// controller does.
        /// </summary>
        public static readonly BindableProperty GroupNameProperty = BindableProperty.CreateAttached("GroupName", typeof(string), typeof(Maui.ILayout), null);
        public static readonly BindableProperty SelectedValueProperty = BindableProperty.CreateAttached("SelectedValue", typeof(object), typeof(Maui.ILayout), null, BindingMode.TwoWay);
        public static string GetGroupName(BindableObject b) => (string)b.GetValue(GroupNameProperty);
        public static void SetGroupName(BindableObject b, string value) => b.SetValue(GroupNameProperty, value);
        public static object GetSelectedValue(BindableObject b) => b.GetValue(SelectedValueProperty);
        public static void SetSelectedValue(BindableObject b, object value) => b.SetValue(SelectedValueProperty, value);
    }

    public class ToggledEventArgs : EventArgs
    {
        public ToggledEventArgs(bool value) => Value = value;
        public bool Value { get; }
    }

    public class Switch : View, ISwitch
    {
        public const string SwitchOnVisualState = "On";
        public const string SwitchOffVisualState = "Off";
        public static readonly BindableProperty IsToggledProperty = BP.Create<bool>(nameof(IsToggled), typeof(Switch), false, BindingMode.TwoWay,
            changed: (b, o, n) => ((Switch)b).Toggled?.Invoke(b, new ToggledEventArgs((bool)n)));
        public static readonly BindableProperty OnColorProperty = BP.Create<Color>(nameof(OnColor), typeof(Switch));
        public static readonly BindableProperty ThumbColorProperty = BP.Create<Color>(nameof(ThumbColor), typeof(Switch));

        public bool IsToggled { get => (bool)GetValue(IsToggledProperty); set => SetValue(IsToggledProperty, value); }
        public Color OnColor { get => (Color)GetValue(OnColorProperty); set => SetValue(OnColorProperty, value); }
        public Color ThumbColor { get => (Color)GetValue(ThumbColorProperty); set => SetValue(ThumbColorProperty, value); }
        public event EventHandler<ToggledEventArgs> Toggled;
    }

    public class Picker : View, IPicker
    {
        public static readonly BindableProperty TitleProperty = BP.Create<string>(nameof(Title), typeof(Picker));
        public static readonly BindableProperty TitleColorProperty = BP.Create<Color>(nameof(TitleColor), typeof(Picker));
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(Picker));
        public static readonly BindableProperty FontSizeProperty = BP.Create<double>(nameof(FontSize), typeof(Picker), 14d);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(Picker));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<FontAttributes>(nameof(FontAttributes), typeof(Picker));
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BP.Create<TextAlignment>(nameof(HorizontalTextAlignment), typeof(Picker));
        public static readonly BindableProperty VerticalTextAlignmentProperty = BP.Create<TextAlignment>(nameof(VerticalTextAlignment), typeof(Picker), TextAlignment.Center);
        public static readonly BindableProperty CharacterSpacingProperty = BP.Create<double>(nameof(CharacterSpacing), typeof(Picker));
        public static readonly BindableProperty ItemsSourceProperty = BP.Create<IList>(nameof(ItemsSource), typeof(Picker), changed: (b, o, n) => ((Picker)b).ResetItems());
        public static readonly BindableProperty SelectedIndexProperty = BP.Create<int>(nameof(SelectedIndex), typeof(Picker), -1, BindingMode.TwoWay,
            changed: (b, o, n) => ((Picker)b).OnSelectedIndexChanged(), coerce: (b, v) => ((Picker)b).CoerceIndex((int)v));
        public static readonly BindableProperty SelectedItemProperty = BP.Create<object>(nameof(SelectedItem), typeof(Picker), null, BindingMode.TwoWay,
            changed: (b, o, n) => ((Picker)b).OnSelectedItemChanged(n));

        readonly System.Collections.ObjectModel.ObservableCollection<string> items = new();
        BindingBase itemDisplayBinding;

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public Color TitleColor { get => (Color)GetValue(TitleColorProperty); set => SetValue(TitleColorProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
        public double CharacterSpacing { get => (double)GetValue(CharacterSpacingProperty); set => SetValue(CharacterSpacingProperty, value); }
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public IList<string> Items => items;
        public BindingBase ItemDisplayBinding { get => itemDisplayBinding; set { itemDisplayBinding = value; ResetItems(); } }

        public event EventHandler SelectedIndexChanged;

        int Count => ItemsSource?.Count ?? items.Count;

        int CoerceIndex(int index) => Math.Min(Math.Max(index, -1), Count - 1);

        void ResetItems()
        {
            if (ItemsSource == null) return;
            items.Clear();
            foreach (var item in ItemsSource)
                items.Add(itemDisplayBinding is Binding b ? (BindingEngine.ReadPath(item, b.Path, out var v) ? v?.ToString() : null) : item?.ToString());
            OnSelectedItemChanged(SelectedItem);
        }

        void OnSelectedIndexChanged()
        {
            var index = SelectedIndex;
            SelectedItem = index < 0 ? null : ItemsSource != null ? ItemsSource[index] : items[index];
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnSelectedItemChanged(object item)
        {
            int index = ItemsSource != null ? ItemsSource.IndexOf(item) : item is string s ? items.IndexOf(s) : -1;
            if (index != SelectedIndex) SelectedIndex = index;
        }
    }

    public class DateChangedEventArgs : EventArgs
    {
        public DateChangedEventArgs(DateTime oldDate, DateTime newDate) { OldDate = oldDate; NewDate = newDate; }
        public DateTime OldDate { get; }
        public DateTime NewDate { get; }
    }

    public class DatePicker : View, IDatePicker
    {
        public static readonly BindableProperty FormatProperty = BP.Create<string>(nameof(Format), typeof(DatePicker), "d");
        /// <summary>
        /// The coerce step here only drops the time of day. MAUI's DatePicker also clamps Date
        /// between MinimumDate and MaximumDate, so a date outside that range is kept as given in
        /// this stub.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(DatePicker), default(DateTime), BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((DatePicker)b).DateSelected?.Invoke(b, new DateChangedEventArgs((DateTime)o, (DateTime)n)),
            coerceValue: (b, v) => ((DateTime)v).Date, defaultValueCreator: b => DateTime.Today);
        public static readonly BindableProperty MinimumDateProperty = BP.Create<DateTime>(nameof(MinimumDate), typeof(DatePicker), new DateTime(1900, 1, 1));
        public static readonly BindableProperty MaximumDateProperty = BP.Create<DateTime>(nameof(MaximumDate), typeof(DatePicker), new DateTime(2100, 12, 31));
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(DatePicker));
        public static readonly BindableProperty FontSizeProperty = BP.Create<double>(nameof(FontSize), typeof(DatePicker), 14d);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(DatePicker));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<FontAttributes>(nameof(FontAttributes), typeof(DatePicker));
        public static readonly BindableProperty CharacterSpacingProperty = BP.Create<double>(nameof(CharacterSpacing), typeof(DatePicker));

        public string Format { get => (string)GetValue(FormatProperty); set => SetValue(FormatProperty, value); }
        public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
        public DateTime MinimumDate { get => (DateTime)GetValue(MinimumDateProperty); set => SetValue(MinimumDateProperty, value); }
        public DateTime MaximumDate { get => (DateTime)GetValue(MaximumDateProperty); set => SetValue(MaximumDateProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public double CharacterSpacing { get => (double)GetValue(CharacterSpacingProperty); set => SetValue(CharacterSpacingProperty, value); }
        public event EventHandler<DateChangedEventArgs> DateSelected;
    }

    public class TimeChangedEventArgs : EventArgs
    {
        public TimeChangedEventArgs(TimeSpan oldTime, TimeSpan newTime) { OldTime = oldTime; NewTime = newTime; }
        public TimeSpan OldTime { get; }
        public TimeSpan NewTime { get; }
    }

    public class TimePicker : View, ITimePicker
    {
        public static readonly BindableProperty FormatProperty = BP.Create<string>(nameof(Format), typeof(TimePicker), "t");
        /// <summary>
        /// Any TimeSpan is accepted in this stub. MAUI's TimePicker rejects a negative time, or one
        /// of 24 hours or more.
        /// </summary>
        public static readonly BindableProperty TimeProperty = BP.Create<TimeSpan>(nameof(Time), typeof(TimePicker), TimeSpan.Zero, BindingMode.TwoWay,
            changed: (b, o, n) => ((TimePicker)b).TimeSelected?.Invoke(b, new TimeChangedEventArgs((TimeSpan)o, (TimeSpan)n)));
        public static readonly BindableProperty TextColorProperty = BP.Create<Color>(nameof(TextColor), typeof(TimePicker));
        public static readonly BindableProperty FontSizeProperty = BP.Create<double>(nameof(FontSize), typeof(TimePicker), 14d);
        public static readonly BindableProperty FontFamilyProperty = BP.Create<string>(nameof(FontFamily), typeof(TimePicker));
        public static readonly BindableProperty FontAttributesProperty = BP.Create<FontAttributes>(nameof(FontAttributes), typeof(TimePicker));
        public static readonly BindableProperty CharacterSpacingProperty = BP.Create<double>(nameof(CharacterSpacing), typeof(TimePicker));

        public string Format { get => (string)GetValue(FormatProperty); set => SetValue(FormatProperty, value); }
        public TimeSpan Time { get => (TimeSpan)GetValue(TimeProperty); set => SetValue(TimeProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        [System.ComponentModel.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        public double CharacterSpacing { get => (double)GetValue(CharacterSpacingProperty); set => SetValue(CharacterSpacingProperty, value); }
        public event EventHandler<TimeChangedEventArgs> TimeSelected;
    }

    public class ActivityIndicator : View, IActivityIndicator
    {
        public static readonly BindableProperty IsRunningProperty = BP.Create<bool>(nameof(IsRunning), typeof(ActivityIndicator));
        public static readonly BindableProperty ColorProperty = BP.Create<Color>(nameof(Color), typeof(ActivityIndicator));
        public bool IsRunning { get => (bool)GetValue(IsRunningProperty); set => SetValue(IsRunningProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class ProgressBar : View, IProgress
    {
        public static readonly BindableProperty ProgressProperty = BP.Create<double>(nameof(Progress), typeof(ProgressBar), coerce: (b, v) => Math.Clamp((double)v, 0, 1));
        public static readonly BindableProperty ProgressColorProperty = BP.Create<Color>(nameof(ProgressColor), typeof(ProgressBar));
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
        public Color ProgressColor { get => (Color)GetValue(ProgressColorProperty); set => SetValue(ProgressColorProperty, value); }
        /// <summary>
        /// Progress jumps to the value at once, and the task is already complete. The length and
        /// easing arguments are ignored, whereas MAUI animates the bar over length milliseconds.
        /// </summary>
        public Task<bool> ProgressTo(double value, uint length, Easing easing) { Progress = value; return Task.FromResult(true); }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(double oldValue, double newValue) { OldValue = oldValue; NewValue = newValue; }
        public double OldValue { get; }
        public double NewValue { get; }
    }

    public class Slider : View, ISlider
    {
        public static readonly BindableProperty MinimumProperty = BP.Create<double>(nameof(Minimum), typeof(Slider), 0d);
        public static readonly BindableProperty MaximumProperty = BP.Create<double>(nameof(Maximum), typeof(Slider), 1d);
        /// <summary>
        /// Value is clamped only when it is set itself. Changing Minimum or Maximum later leaves an
        /// out-of-range Value as it is, while MAUI re-clamps Value when either bound changes.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BP.Create<double>(nameof(Value), typeof(Slider), 0d, BindingMode.TwoWay,
            changed: (b, o, n) => ((Slider)b).ValueChanged?.Invoke(b, new ValueChangedEventArgs((double)o, (double)n)),
            coerce: (b, v) => Math.Clamp((double)v, ((Slider)b).Minimum, Math.Max(((Slider)b).Minimum, ((Slider)b).Maximum)));
        public static readonly BindableProperty MinimumTrackColorProperty = BP.Create<Color>(nameof(MinimumTrackColor), typeof(Slider));
        public static readonly BindableProperty MaximumTrackColorProperty = BP.Create<Color>(nameof(MaximumTrackColor), typeof(Slider));
        public static readonly BindableProperty ThumbColorProperty = BP.Create<Color>(nameof(ThumbColor), typeof(Slider));
        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public Color MinimumTrackColor { get => (Color)GetValue(MinimumTrackColorProperty); set => SetValue(MinimumTrackColorProperty, value); }
        public Color MaximumTrackColor { get => (Color)GetValue(MaximumTrackColorProperty); set => SetValue(MaximumTrackColorProperty, value); }
        public Color ThumbColor { get => (Color)GetValue(ThumbColorProperty); set => SetValue(ThumbColorProperty, value); }
        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        /// <summary>
        /// No code in this stub raises DragStarted or DragCompleted. MAUI raises them through the
        /// slider's controller interface when the user drags the thumb.
        /// </summary>
        public event EventHandler DragStarted;
        public event EventHandler DragCompleted;
    }

    public class Stepper : View, IStepper
    {
        public static readonly BindableProperty MinimumProperty = BP.Create<double>(nameof(Minimum), typeof(Stepper), 0d);
        public static readonly BindableProperty MaximumProperty = BP.Create<double>(nameof(Maximum), typeof(Stepper), 100d);
        public static readonly BindableProperty IncrementProperty = BP.Create<double>(nameof(Increment), typeof(Stepper), 1d);
        /// <summary>
        /// Value is neither clamped to Minimum and Maximum nor rounded here, so any double is kept.
        /// MAUI's Stepper coerces Value into that range.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BP.Create<double>(nameof(Value), typeof(Stepper), 0d, BindingMode.TwoWay,
            changed: (b, o, n) => ((Stepper)b).ValueChanged?.Invoke(b, new ValueChangedEventArgs((double)o, (double)n)));
        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double Increment { get => (double)GetValue(IncrementProperty); set => SetValue(IncrementProperty, value); }
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public event EventHandler<ValueChangedEventArgs> ValueChanged;
    }

    public class BoxView : View
    {
        public static readonly BindableProperty ColorProperty = BP.Create<Color>(nameof(Color), typeof(BoxView));
        public static readonly BindableProperty CornerRadiusProperty = BP.Create<CornerRadius>(nameof(CornerRadius), typeof(BoxView));
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    }

    public enum IndicatorShape { Circle, Square }

    public class IndicatorView : TemplatedView, IIndicatorView
    {
        public static readonly BindableProperty IndicatorsShapeProperty = BP.Create<IndicatorShape>(nameof(IndicatorsShape), typeof(IndicatorView));
        public static readonly BindableProperty PositionProperty = BP.Create<int>(nameof(Position), typeof(IndicatorView), 0, BindingMode.TwoWay);
        public static readonly BindableProperty CountProperty = BP.Create<int>(nameof(Count), typeof(IndicatorView));
        public static readonly BindableProperty MaximumVisibleProperty = BP.Create<int>(nameof(MaximumVisible), typeof(IndicatorView), int.MaxValue);
        public static readonly BindableProperty IndicatorTemplateProperty = BP.Create<DataTemplate>(nameof(IndicatorTemplate), typeof(IndicatorView));
        public static readonly BindableProperty HideSingleProperty = BP.Create<bool>(nameof(HideSingle), typeof(IndicatorView), true);
        public static readonly BindableProperty IndicatorColorProperty = BP.Create<Color>(nameof(IndicatorColor), typeof(IndicatorView));
        public static readonly BindableProperty SelectedIndicatorColorProperty = BP.Create<Color>(nameof(SelectedIndicatorColor), typeof(IndicatorView));
        public static readonly BindableProperty IndicatorSizeProperty = BP.Create<double>(nameof(IndicatorSize), typeof(IndicatorView), 6d);
        public static readonly BindableProperty ItemsSourceProperty = BP.Create<IEnumerable>(nameof(ItemsSource), typeof(IndicatorView),
            changed: (b, o, n) => ((IndicatorView)b).Count = (n as IEnumerable)?.Cast<object>().Count() ?? 0);

        public IndicatorShape IndicatorsShape { get => (IndicatorShape)GetValue(IndicatorsShapeProperty); set => SetValue(IndicatorsShapeProperty, value); }
        public int Position { get => (int)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public int Count { get => (int)GetValue(CountProperty); set => SetValue(CountProperty, value); }
        public int MaximumVisible { get => (int)GetValue(MaximumVisibleProperty); set => SetValue(MaximumVisibleProperty, value); }
        public DataTemplate IndicatorTemplate { get => (DataTemplate)GetValue(IndicatorTemplateProperty); set => SetValue(IndicatorTemplateProperty, value); }
        public bool HideSingle { get => (bool)GetValue(HideSingleProperty); set => SetValue(HideSingleProperty, value); }
        public Color IndicatorColor { get => (Color)GetValue(IndicatorColorProperty); set => SetValue(IndicatorColorProperty, value); }
        public Color SelectedIndicatorColor { get => (Color)GetValue(SelectedIndicatorColorProperty); set => SetValue(SelectedIndicatorColorProperty, value); }
        public double IndicatorSize { get => (double)GetValue(IndicatorSizeProperty); set => SetValue(IndicatorSizeProperty, value); }
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    }

    public class RefreshView : ContentView, IRefreshView
    {
        public static readonly BindableProperty IsRefreshingProperty = BP.Create<bool>(nameof(IsRefreshing), typeof(RefreshView), false, BindingMode.TwoWay,
            changed: (b, o, n) => ((RefreshView)b).OnIsRefreshingChanged((bool)n));
        public static readonly BindableProperty CommandProperty = BP.Create<ICommand>(nameof(Command), typeof(RefreshView));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<object>(nameof(CommandParameter), typeof(RefreshView));
        public static readonly BindableProperty RefreshColorProperty = BP.Create<Color>(nameof(RefreshColor), typeof(RefreshView));

        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public Color RefreshColor { get => (Color)GetValue(RefreshColorProperty); set => SetValue(RefreshColorProperty, value); }
        public event EventHandler Refreshing;

        void OnIsRefreshingChanged(bool refreshing)
        {
            if (!refreshing) return;
            Refreshing?.Invoke(this, EventArgs.Empty);
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
        }
    }

    public class WebViewSource : BindableObject
    {
        public static implicit operator WebViewSource(Uri url) => new UrlWebViewSource { Url = url?.AbsoluteUri };
        public static implicit operator WebViewSource(string url) => new UrlWebViewSource { Url = url };
    }

    public class UrlWebViewSource : WebViewSource
    {
        public static readonly BindableProperty UrlProperty = BP.Create<string>(nameof(Url), typeof(UrlWebViewSource));
        public string Url { get => (string)GetValue(UrlProperty); set => SetValue(UrlProperty, value); }
    }

    public class HtmlWebViewSource : WebViewSource
    {
        public static readonly BindableProperty HtmlProperty = BP.Create<string>(nameof(Html), typeof(HtmlWebViewSource));
        public static readonly BindableProperty BaseUrlProperty = BP.Create<string>(nameof(BaseUrl), typeof(HtmlWebViewSource));
        public string Html { get => (string)GetValue(HtmlProperty); set => SetValue(HtmlProperty, value); }
        public string BaseUrl { get => (string)GetValue(BaseUrlProperty); set => SetValue(BaseUrlProperty, value); }
    }

    public enum WebNavigationEvent { Back = 1, Forward = 2, NewPage = 3, Refresh = 4 }
    public enum WebNavigationResult { Success = 1, Cancel = 2, Timeout = 3, Failure = 4 }

    public class WebNavigationEventArgs : EventArgs
    {
        protected WebNavigationEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url) { NavigationEvent = navigationEvent; Source = source; Url = url; }
        public WebNavigationEvent NavigationEvent { get; }
        public WebViewSource Source { get; }
        public string Url { get; }
    }

    public class WebNavigatingEventArgs : WebNavigationEventArgs
    {
        public WebNavigatingEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url) : base(navigationEvent, source, url) { }
        public bool Cancel { get; set; }
    }

    public class WebNavigatedEventArgs : WebNavigationEventArgs
    {
        public WebNavigatedEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url, WebNavigationResult result) : base(navigationEvent, source, url) => Result = result;
        public WebNavigationResult Result { get; }
    }

    public class WebView : View, IWebView
    {
        public static readonly BindableProperty SourceProperty = BP.Create<WebViewSource>(nameof(Source), typeof(WebView));
        public static readonly BindableProperty CanGoBackProperty = BP.Create<bool>(nameof(CanGoBack), typeof(WebView));
        public static readonly BindableProperty CanGoForwardProperty = BP.Create<bool>(nameof(CanGoForward), typeof(WebView));
        public static readonly BindableProperty CookiesProperty = BP.Create<System.Net.CookieContainer>(nameof(Cookies), typeof(WebView));
        public static readonly BindableProperty UserAgentProperty = BP.Create<string>(nameof(UserAgent), typeof(WebView));

        public WebViewSource Source { get => (WebViewSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public bool CanGoBack => (bool)GetValue(CanGoBackProperty);
        public bool CanGoForward => (bool)GetValue(CanGoForwardProperty);
        public System.Net.CookieContainer Cookies { get => (System.Net.CookieContainer)GetValue(CookiesProperty); set => SetValue(CookiesProperty, value); }
        public string UserAgent { get => (string)GetValue(UserAgentProperty); set => SetValue(UserAgentProperty, value); }

        public event EventHandler<WebNavigatingEventArgs> Navigating;
        public event EventHandler<WebNavigatedEventArgs> Navigated;

        /// <summary>
        /// GoBack, GoForward, Reload and Eval do nothing in this stub, and nothing sets CanGoBack
        /// or CanGoForward, so those stay at false unless set through their properties.
        /// </summary>
        public void GoBack() { }
        public void GoForward() { }
        public void Reload() { }
        public void Eval(string script) { }
        /// <summary>
        /// No script runs here, and the result is always null. MAUI evaluates the script in the
        /// platform web view.
        /// </summary>
        public Task<string> EvaluateJavaScriptAsync(string script) => Task.FromResult<string>(null);

        /// <summary>Raises Navigating then (unless cancelled) Navigated, as the platform view does when a page loads.</summary>
        public bool SendNavigating(WebNavigatingEventArgs args)
        {
            Navigating?.Invoke(this, args);
            return !args.Cancel;
        }

        public void SendNavigated(WebNavigatedEventArgs args) => Navigated?.Invoke(this, args);
    }
}
