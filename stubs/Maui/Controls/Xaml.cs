// Stand-in for Microsoft.Maui.Controls.Xaml (MAUI is not served here): markup-extension interfaces and attributes, and the
// StaticResource/Binding extensions and service providers that compiled-XAML pieces of the app call.
using System.Reflection;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml.Internals;

namespace Microsoft.Maui.Controls.Xaml
{
    public interface IMarkupExtension
    {
        object ProvideValue(IServiceProvider serviceProvider);
    }

    public interface IMarkupExtension<out T> : IMarkupExtension
    {
        new T ProvideValue(IServiceProvider serviceProvider);
    }

    public interface IProvideValueTarget
    {
        object TargetObject { get; }
        object TargetProperty { get; }
    }

    public interface IRootObjectProvider
    {
        object RootObject { get; }
    }

    public interface IXamlTypeResolver
    {
        Type Resolve(string qualifiedTypeName, IServiceProvider serviceProvider = null);
        bool TryResolve(string qualifiedTypeName, out Type type);
    }

    public interface IValueProvider
    {
        object ProvideValue(IServiceProvider serviceProvider);
    }

    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) => XamlCompilationOptions = xamlCompilationOptions;
        public XamlCompilationOptions XamlCompilationOptions { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        public XamlFilePathAttribute(string filePath = "") => FilePath = filePath;
        public string FilePath { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AcceptEmptyServiceProviderAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class MarkupExtensionReturnTypeAttribute : Attribute
    {
        public MarkupExtensionReturnTypeAttribute(Type returnType) => ReturnType = returnType;
        public Type ReturnType { get; }
    }

    public class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
        public XamlParseException(string message, Exception innerException) : base(message, innerException) { }
    }

    public static class Extensions
    {
        /// <summary>The XAML is not interpreted here (see the XAML generator): the view is returned as it is.</summary>
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType) => view;
        /// <summary>
        /// As with the overload above, the markup string is ignored and the view comes back
        /// unchanged, whereas MAUI parses the string and applies it to the view.
        /// </summary>
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, string xaml) => view;
    }

    [ContentProperty(nameof(Key))]
    public sealed class StaticResourceExtension : IMarkupExtension
    {
        public string Key { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Key == null) throw new XamlParseException("you must specify a key in {StaticResource}");
            // A null service provider is not rejected here: lookup falls through to
            // Application.Current's resources. MAUI's StaticResourceExtension throws
            // ArgumentNullException for a null provider.
            if (!ResourceLookup.TryFind(serviceProvider, Key, out var value))
                throw new XamlParseException($"StaticResource not found for key {Key}");
            // As MAUI does: a resource of another type goes through an implicit conversion to the target property's type (e.g. Color to Brush).
            var target = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            var propertyType = (target?.TargetProperty as BindableProperty)?.ReturnType ?? (target?.TargetProperty as PropertyInfo)?.PropertyType;
            if (value == null || propertyType == null || propertyType.IsInstanceOfType(value)) return value;
            var op = value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Concat(propertyType.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => m.Name == "op_Implicit" && propertyType.IsAssignableFrom(m.ReturnType)
                    && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
            return op != null ? op.Invoke(null, new[] { value }) : value;
        }
    }

    [ContentProperty(nameof(Key))]
    public sealed class DynamicResourceExtension : IMarkupExtension<DynamicResource>
    {
        public string Key { get; set; }
        /// <summary>
        /// A null Key is passed straight into the DynamicResource here, while MAUI's
        /// DynamicResourceExtension throws when no key is given.
        /// </summary>
        public DynamicResource ProvideValue(IServiceProvider serviceProvider) => new DynamicResource(Key);
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    internal static class ResourceLookup
    {
        internal static bool TryFind(IServiceProvider serviceProvider, string key, out object value)
        {
            var target = serviceProvider?.GetService(typeof(IProvideValueTarget));
            if (target is IProvideParentValues parents)
            {
                foreach (var o in parents.ParentObjects)
                {
                    if (o is ResourceDictionary rd && rd.TryGetValue(key, out value)) return true;
                    if (o is VisualElement ve && ve.HasResources && ve.Resources.TryGetValue(key, out value)) return true;
                    if (o is Application app && app.Resources.TryGetValue(key, out value)) return true;
                }
            }
            else if (target is IProvideValueTarget pvt && pvt.TargetObject is Element element && ElementResources.TryFind(element, key, out value))
                return true;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)) return true;
            value = null;
            return false;
        }
    }

    [ContentProperty(nameof(Path))]
    public sealed class BindingExtension : IMarkupExtension<BindingBase>
    {
        public string Path { get; set; } = Binding.SelfPath;
        public BindingMode Mode { get; set; } = BindingMode.Default;
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public string StringFormat { get; set; }
        public object Source { get; set; }
        public string UpdateSourceEventName { get; set; }
        public object TargetNullValue { get; set; }
        public object FallbackValue { get; set; }
        public TypedBindingBase TypedBinding { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            if (TypedBinding == null)
                return new Binding(Path, Mode, Converter, ConverterParameter, StringFormat, Source)
                {
                    UpdateSourceEventName = UpdateSourceEventName,
                    FallbackValue = FallbackValue,
                    TargetNullValue = TargetNullValue,
                };
            TypedBinding.Mode = Mode;
            TypedBinding.Converter = Converter;
            TypedBinding.ConverterParameter = ConverterParameter;
            TypedBinding.StringFormat = StringFormat;
            TypedBinding.Source = Source;
            TypedBinding.UpdateSourceEventName = UpdateSourceEventName;
            TypedBinding.FallbackValue = FallbackValue;
            TypedBinding.TargetNullValue = TargetNullValue;
            return TypedBinding;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    [ContentProperty(nameof(Path))]
    public sealed class TemplateBindingExtension : IMarkupExtension<BindingBase>
    {
        public string Path { get; set; } = Binding.SelfPath;
        public BindingMode Mode { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public string StringFormat { get; set; }
        public BindingBase ProvideValue(IServiceProvider serviceProvider)
            => new Binding(Path, Mode, Converter, ConverterParameter, StringFormat, RelativeBindingSource.TemplatedParent);
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    [ContentProperty(nameof(Member))]
    public class StaticExtension : IMarkupExtension
    {
        public string Member { get; set; }
        /// <summary>
        /// This stub always throws, whatever Member holds. MAUI's StaticExtension resolves the
        /// named type through IXamlTypeResolver and reads the static field or property by
        /// reflection.
        /// </summary>
        public object ProvideValue(IServiceProvider serviceProvider) => throw new XamlParseException("x:Static is resolved by the XAML compiler.");
    }

    public class NullExtension : IMarkupExtension
    {
        public object ProvideValue(IServiceProvider serviceProvider) => null;
    }

    [ContentProperty(nameof(TypeName))]
    public class TypeExtension : IMarkupExtension<Type>
    {
        public string TypeName { get; set; }
        /// <summary>
        /// With no IXamlTypeResolver among the services, or a null provider, this stub returns
        /// null. MAUI's TypeExtension throws in those cases.
        /// </summary>
        public Type ProvideValue(IServiceProvider serviceProvider)
            => (serviceProvider?.GetService(typeof(IXamlTypeResolver)) as IXamlTypeResolver)?.Resolve(TypeName, serviceProvider);
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    public class ReferenceExtension : IMarkupExtension
    {
        public string Name { get; set; }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (serviceProvider?.GetService(typeof(IProvideValueTarget)) is SimpleValueTargetProviderBase provider)
                foreach (var scope in provider.Scopes)
                    if (scope?.FindByName(Name) is object o) return o;
            throw new XamlParseException($"Can not find the object referenced by `{Name}`");
        }
    }
}

namespace Microsoft.Maui.Controls.Xaml.Internals
{
    public interface IProvideParentValues : IProvideValueTarget
    {
        IEnumerable<object> ParentObjects { get; }
    }

    public abstract class SimpleValueTargetProviderBase : IProvideParentValues, IRootObjectProvider
    {
        readonly object[] objectAndParents;
        internal readonly INameScope[] Scopes;

        protected SimpleValueTargetProviderBase(object[] objectAndParents, object targetProperty, INameScope[] scopes)
        {
            this.objectAndParents = objectAndParents ?? Array.Empty<object>();
            TargetProperty = targetProperty;
            Scopes = scopes ?? Array.Empty<INameScope>();
        }

        public IEnumerable<object> ParentObjects => objectAndParents;
        public object TargetObject => objectAndParents.Length > 0 ? objectAndParents[0] : null;
        public object TargetProperty { get; }
        public object RootObject => objectAndParents.Length > 0 ? objectAndParents[^1] : null;

        public object FindByName(string name)
        {
            foreach (var scope in Scopes)
                if (scope?.FindByName(name) is object o) return o;
            return null;
        }
    }

    public class SimpleValueTargetProvider : SimpleValueTargetProviderBase
    {
        public SimpleValueTargetProvider(object[] objectAndParents, object targetProperty, INameScope[] scopes, bool notused)
            : base(objectAndParents, targetProperty, scopes) { }
        public SimpleValueTargetProvider(object[] objectAndParents, object targetProperty, INameScope scope)
            : base(objectAndParents, targetProperty, new[] { scope }) { }
        public SimpleValueTargetProvider(object[] objectAndParents, object targetProperty)
            : base(objectAndParents, targetProperty, null) { }
    }

    public class XamlServiceProvider : IServiceProvider
    {
        readonly Dictionary<Type, object> services = new();
        public XamlServiceProvider() { }
        public object GetService(Type serviceType) => services.TryGetValue(serviceType, out var s) ? s : null;
        public void Add(Type type, object service) => services[type] = service;
    }

    public class XamlTypeResolver : IXamlTypeResolver
    {
        readonly Assembly assembly;
        /// <summary>
        /// The namespace resolver argument is dropped in this stub, so XML namespace prefixes are
        /// never mapped to CLR namespaces as MAUI does.
        /// </summary>
        public XamlTypeResolver(object namespaceResolver, Assembly currentAssembly) => assembly = currentAssembly;
        public Type Resolve(string qualifiedTypeName, IServiceProvider serviceProvider = null)
            => TryResolve(qualifiedTypeName, out var t) ? t : throw new XamlParseException($"Type {qualifiedTypeName} not found");
        public bool TryResolve(string qualifiedTypeName, out Type type)
        {
            // Any prefix before ':' is cut off and types are matched by simple name only. The
            // current assembly is searched first, then the assembly of Element. For example,
            // "local:MainPage" looks for a type named MainPage, and the first such type found is
            // used whatever its namespace.
            var name = qualifiedTypeName.Contains(':') ? qualifiedTypeName.Substring(qualifiedTypeName.IndexOf(':') + 1) : qualifiedTypeName;
            type = assembly?.GetTypes().FirstOrDefault(t => t.Name == name)
                ?? typeof(Element).Assembly.GetTypes().FirstOrDefault(t => t.Name == name);
            return type != null;
        }
    }
}

namespace Microsoft.Maui.Controls
{
    public sealed class DynamicResource
    {
        public DynamicResource(string key) => Key = key;
        public string Key { get; }
    }

    internal static class ElementResources
    {
        /// <summary>Looks a key up in the element's resources, then its parents', then the application's.</summary>
        internal static bool TryFind(Element element, string key, out object value)
        {
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is VisualElement ve && ve.HasResources && ve.Resources.TryGetValue(key, out value)) return true;
                if (e is Application app && app.Resources.TryGetValue(key, out value)) return true;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)) return true;
            value = null;
            return false;
        }
    }

    public abstract partial class Element
    {
        Dictionary<BindableProperty, string> dynamicResources;

        /// <summary>Sets the property from the resource of that key (parents' resources, then the application's); retried when the parent changes.</summary>
        public void SetDynamicResource(BindableProperty property, string key)
        {
            (dynamicResources ??= new())[property] = key;
            if (ElementResources.TryFind(this, key, out var value)) SetValue(property, value);
        }

        public void RemoveDynamicResource(BindableProperty property) => dynamicResources?.Remove(property);

        internal void ApplyDynamicResources()
        {
            if (dynamicResources == null) return;
            foreach (var pair in dynamicResources.ToList())
                if (ElementResources.TryFind(this, pair.Value, out var value)) SetValue(pair.Key, value);
        }
    }

    [ContentProperty(nameof(Platforms))]
    public class OnPlatform<T>
    {
        public T Default { get; set; }
        public IList<On> Platforms { get; } = new List<On>();
        public static implicit operator T(OnPlatform<T> onPlatform)
        {
            foreach (var on in onPlatform.Platforms)
                if (on.Platform != null && on.Platform.Contains(Device.RuntimePlatform) && on.Value is T t) return t;
            return onPlatform.Default;
        }
    }

    [ContentProperty(nameof(Value))]
    public class On
    {
        public IList<string> Platform { get; set; } = new List<string>();
        public object Value { get; set; }
    }

    public class OnIdiom<T>
    {
        public T Phone { get; set; }
        public T Tablet { get; set; }
        public T Desktop { get; set; }
        public T TV { get; set; }
        public T Watch { get; set; }
        public T Default { get; set; }
        /// <summary>
        /// This stub does not look at the device idiom: it gives Phone unless that is null, then
        /// Default. MAUI picks the member for the running device's idiom.
        /// </summary>
        public static implicit operator T(OnIdiom<T> onIdiom) => onIdiom.Phone ?? onIdiom.Default;
    }
}
