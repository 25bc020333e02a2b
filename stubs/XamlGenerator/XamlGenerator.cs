// Stand-in for MAUI's XAML compiler (XamlG/XamlC, build tooling not served here).
// For each .xaml (AdditionalFiles) whose root has x:Class, it emits the partial class with:
//  - one field per x:Name (typed from the element's XML namespace, resolved against the compilation),
//  - InitializeComponent(), which creates the named elements, sets the page's BindingContext when the
//    XAML gives it as an element, and adds the root's x:Key resources whose value the XAML text gives
//    directly (x:String/x:Double/x:Int32/..., Color, Thickness, objects made by default constructor,
//    e.g. converters, with their literal attributes).
// Nothing else of the XAML is interpreted (no layout tree, bindings, styles or templates).
// A class whose InitializeComponent is already written in C# (compiled-XAML pieces) gets nothing.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Text;

namespace Lanrobex.Stubs.XamlGenerator
{
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlGenerator : IIncrementalGenerator
    {
        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var xamls = context.AdditionalTextsProvider
                .Where(t => t.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Select((t, ct) => new XamlSource(t.Path, t.GetText(ct)?.ToString()))
                .Collect();
            context.RegisterSourceOutput(xamls.Combine(context.CompilationProvider),
                (spc, pair) => new Emitter(spc, pair.Right).Run(pair.Left));
        }
    }

    internal sealed class XamlSource
    {
        public XamlSource(string path, string text) { Path = path; Text = text; }
        public string Path { get; }
        public string Text { get; }
    }

    internal static class Diags
    {
        private const string Cat = "XamlGenerator";
        public static readonly DiagnosticDescriptor NotXml = new DiagnosticDescriptor("XG0001",
            "XAML file is not valid XML", "{0} is not valid XML and is skipped: {1}", Cat, DiagnosticSeverity.Warning, true);
        public static readonly DiagnosticDescriptor DuplicateClass = new DiagnosticDescriptor("XG0002",
            "Two XAML files have the same x:Class", "x:Class {0} is given by several XAML files; generated from {1}, skipped {2}", Cat, DiagnosticSeverity.Warning, true);
        public static readonly DiagnosticDescriptor HasInitializeComponent = new DiagnosticDescriptor("XG0003",
            "InitializeComponent already written in C#", "{0} already defines InitializeComponent in C#; nothing generated from {1}", Cat, DiagnosticSeverity.Info, true);
        public static readonly DiagnosticDescriptor NotPartial = new DiagnosticDescriptor("XG0004",
            "x:Class is not partial", "{0} is not declared partial; nothing generated from {1}", Cat, DiagnosticSeverity.Warning, true);
        public static readonly DiagnosticDescriptor Unresolved = new DiagnosticDescriptor("XG0005",
            "XAML element type not found", "{0}: type '{1}' ({2}) not found; x:Name '{3}' has no field{4}", Cat, DiagnosticSeverity.Warning, true);
        public static readonly DiagnosticDescriptor Skipped = new DiagnosticDescriptor("XG0006",
            "XAML element not generated", "{0}: {1}", Cat, DiagnosticSeverity.Info, true);
        public static readonly DiagnosticDescriptor Normalised = new DiagnosticDescriptor("XG0007",
            "XAML file uses look-alike angle brackets", "{0} is read with its look-alike angle brackets (U+FE64/FE65, U+FF1C/FF1E) taken as < and >", Cat, DiagnosticSeverity.Info, true);
        public static readonly DiagnosticDescriptor AnyUnresolved = new DiagnosticDescriptor("XG0100",
            "XAML element type not found (anywhere in the file)", "{0}({1}): type '{2}' ({3}) not found{4}", Cat, DiagnosticSeverity.Hidden, true);
    }

    internal sealed class Emitter
    {
        private const string MauiNs = "http://schemas.microsoft.com/dotnet/2021/maui";
        private const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";
        private const string ToolkitNs = "http://schemas.microsoft.com/dotnet/2022/maui/toolkit";
        private const string McNs = "http://schemas.openxmlformats.org/markup-compatibility/2006";

        private static readonly string[] MauiNamespaces =
        {
            "Microsoft.Maui.Controls", "Microsoft.Maui.Controls.Shapes", "Microsoft.Maui.Graphics",
            "Microsoft.Maui", "Microsoft.Maui.Layouts", "Microsoft.Maui.Controls.Xaml",
        };

        private static readonly Dictionary<string, SpecialType> XTypes = new Dictionary<string, SpecialType>
        {
            ["String"] = SpecialType.System_String, ["Double"] = SpecialType.System_Double,
            ["Single"] = SpecialType.System_Single, ["Int32"] = SpecialType.System_Int32,
            ["Int64"] = SpecialType.System_Int64, ["Int16"] = SpecialType.System_Int16,
            ["Boolean"] = SpecialType.System_Boolean, ["Decimal"] = SpecialType.System_Decimal,
            ["Char"] = SpecialType.System_Char, ["Byte"] = SpecialType.System_Byte,
            ["Object"] = SpecialType.System_Object, ["DateTime"] = SpecialType.System_DateTime,
        };

        // Resource elements never built here (their value is not given by the XAML text alone).
        private static readonly HashSet<string> NotInterpreted = new HashSet<string>
        {
            "Style", "DataTemplate", "ControlTemplate", "ResourceDictionary", "OnPlatform", "OnIdiom",
            "Array", "VisualStateGroupList", "Setter", "Trigger", "DataTrigger", "MultiTrigger",
        };

        private readonly SourceProductionContext _spc;
        private readonly Compilation _compilation;
        private readonly Dictionary<string, XDocument> _docs = new Dictionary<string, XDocument>(StringComparer.Ordinal);
        private Dictionary<string, List<INamedTypeSymbol>> _toolkitTypes;
        private Dictionary<string, List<INamedTypeSymbol>> _ownTypes;

        public Emitter(SourceProductionContext spc, Compilation compilation)
        {
            _spc = spc;
            _compilation = compilation;
        }

        private sealed class Parsed
        {
            public XamlSource Source;
            public XDocument Doc;
            public string ClassName;
            public int Weight;
        }

        public void Run(ImmutableArray<XamlSource> sources)
        {
            var parsed = new List<Parsed>();
            foreach (var src in sources.OrderBy(s => s.Path, StringComparer.Ordinal))
            {
                if (src.Text == null) continue;
                XDocument doc;
                try
                {
                    doc = XDocument.Parse(src.Text, LoadOptions.SetLineInfo);
                }
                catch (XmlException e)
                {
                    try
                    {
                        doc = XDocument.Parse(Normalise(src.Text), LoadOptions.SetLineInfo);
                        Report(Diags.Normalised, src.Path, null, src.Path);
                    }
                    catch (XmlException)
                    {
                        Report(Diags.NotXml, src.Path, null, src.Path, e.Message);
                        continue;
                    }
                }
                _docs[NormalisePath(src.Path)] = doc;
                var cls = (string)doc.Root.Attribute(XName.Get("Class", XNs));
                if (string.IsNullOrWhiteSpace(cls)) continue;
                parsed.Add(new Parsed { Source = src, Doc = doc, ClassName = cls.Trim(), Weight = doc.Descendants().Count() });
            }

            var usedHints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var group in parsed.GroupBy(p => p.ClassName))
            {
                var ordered = group.OrderByDescending(p => p.Weight).ThenBy(p => p.Source.Path, StringComparer.Ordinal).ToList();
                var chosen = ordered[0];
                if (ordered.Count > 1)
                    Report(Diags.DuplicateClass, chosen.Source.Path, null, group.Key, chosen.Source.Path,
                        string.Join(", ", ordered.Skip(1).Select(p => p.Source.Path)));
                foreach (var other in ordered.Skip(1)) ReportUnresolvedEverywhere(other);
                ReportUnresolvedEverywhere(chosen);
                string code;
                try
                {
                    code = Generate(chosen);
                }
                catch (Exception e)
                {
                    Report(Diags.Skipped, chosen.Source.Path, null, chosen.Source.Path, "generator failed: " + e.Message);
                    continue;
                }
                if (code == null) continue;
                var hint = group.Key.Replace('`', '_') + ".xaml.g.cs";
                for (int i = 2; !usedHints.Add(hint); i++) hint = group.Key + "." + i + ".xaml.g.cs";
                _spc.AddSource(hint, SourceText.From(code, Encoding.UTF8));
            }
        }

        // Some files use look-alike characters for angle brackets; read only when the file is not XML as it is (U+FE64/FE65 small, U+FF1C/FF1E full width).
        private static string Normalise(string text) =>
            text.Replace('\uFE64', '<').Replace('\uFE65', '>').Replace('\uFF1C', '<').Replace('\uFF1E', '>');

        private void Report(DiagnosticDescriptor d, string path, XObject at, params object[] args)
        {
            Location loc = Location.None;
            if (path != null)
            {
                var li = at as IXmlLineInfo;
                var line = li != null && li.HasLineInfo() ? li.LineNumber - 1 : 0;
                var col = li != null && li.HasLineInfo() ? li.LinePosition - 1 : 0;
                loc = Location.Create(path, default(TextSpan), new LinePositionSpan(new LinePosition(line, col), new LinePosition(line, col)));
            }
            _spc.ReportDiagnostic(Diagnostic.Create(d, loc, args));
        }

        // ---------------------------------------------------------------- generation

        private string Generate(Parsed p)
        {
            var path = p.Source.Path;
            var root = p.Doc.Root;
            var fullName = p.ClassName;
            var lastDot = fullName.LastIndexOf('.');
            var ns = lastDot > 0 ? fullName.Substring(0, lastDot) : null;
            var className = lastDot > 0 ? fullName.Substring(lastDot + 1) : fullName;

            var cls = _compilation.GetTypeByMetadataName(fullName);
            if (cls != null)
            {
                if (cls.GetMembers("InitializeComponent").Length > 0)
                {
                    Report(Diags.HasInitializeComponent, path, root, fullName, path);
                    return null;
                }
                var notPartial = cls.DeclaringSyntaxReferences
                    .Select(r => r.GetSyntax(_spc.CancellationToken)).OfType<TypeDeclarationSyntax>()
                    .Any(t => !t.Modifiers.Any(m => m.IsKind(SyntaxKind.PartialKeyword)));
                if (notPartial || cls.DeclaringSyntaxReferences.Length == 0 || cls.ContainingType != null)
                {
                    Report(Diags.NotPartial, path, root, fullName, path);
                    return null;
                }
            }

            var ignorable = IgnorableNamespaces(root);
            var rootType = ResolveType(root.Name, root);
            string baseClause = "";
            if ((cls == null || cls.BaseType == null || cls.BaseType.SpecialType == SpecialType.System_Object) && rootType != null && rootType.TypeKind == TypeKind.Class)
                baseClause = " : " + Display(rootType);
            // The type the generated code runs in: the class itself, or the root type when the class is new.
            ITypeSymbol selfType = cls != null && cls.BaseType != null && cls.BaseType.SpecialType != SpecialType.System_Object
                ? (ITypeSymbol)cls : rootType;

            var fields = new StringBuilder();
            var body = new StringBuilder();
            var named = new Dictionary<XElement, string>();
            var seenNames = new HashSet<string>();

            // x:Name fields (names inside templates live in their own name scope: no field).
            foreach (var el in NamedScope(root, ignorable))
            {
                var name = ((string)el.Attribute(XName.Get("Name", XNs)))?.Trim();
                if (string.IsNullOrEmpty(name) || !SyntaxFacts.IsValidIdentifier(name) || name == className || !seenNames.Add(name)) continue;
                var id = SyntaxFacts.GetKeywordKind(name) != SyntaxKind.None ? "@" + name : name;
                var isRoot = el == root;
                var type = isRoot ? (ITypeSymbol)(rootType != null && (cls == null || Derives(cls, rootType)) ? rootType : cls) : ResolveType(el.Name, el);
                if (type == null || type.TypeKind == TypeKind.Error)
                {
                    var hint = isRoot ? "" : MismatchHint(el.Name);
                    Report(Diags.Unresolved, path, el, path, el.Name.LocalName, el.Name.NamespaceName, name, hint);
                    continue;
                }
                if (!IsAccessible(type))
                {
                    Report(Diags.Skipped, path, el, path, $"x:Name '{name}': type {Display(type)} is not accessible");
                    continue;
                }
                var existing = cls?.GetMembers(name).FirstOrDefault();
                if (existing != null)
                {
                    // Declared in C# already: assign it if it is a field/settable property of a compatible type.
                    var memberType = (existing as IFieldSymbol)?.Type ?? ((existing as IPropertySymbol)?.SetMethod != null ? ((IPropertySymbol)existing).Type : null);
                    if (memberType == null || !_compilation.ClassifyConversion(type, memberType).IsImplicit) continue;
                }
                else
                {
                    fields.Append("        ").Append(FieldModifier(el)).Append(' ').Append(Display(type)).Append(' ').Append(id).AppendLine(";");
                }
                if (isRoot)
                {
                    body.Append("            this.").Append(id).AppendLine(" = this;");
                    named[el] = "this." + id;
                }
                else if (HasDefaultCtor(type))
                {
                    body.Append("            this.").Append(id).Append(" = new ").Append(Display(type)).AppendLine("();");
                    named[el] = "this." + id;
                }
                else
                {
                    Report(Diags.Skipped, path, el, path, $"x:Name '{name}': {Display(type)} has no accessible parameterless constructor; field left null");
                }
            }

            // <Root.BindingContext><vm:X/></Root.BindingContext>
            foreach (var prop in root.Elements().Where(e => IsPropertyElement(e, "BindingContext")))
            {
                var value = prop.Elements().FirstOrDefault(e => !ignorable.Contains(e.Name.NamespaceName));
                if (value == null) continue;
                if (selfType == null || !HasSettable(selfType, "BindingContext"))
                {
                    Report(Diags.Skipped, path, prop, path, "BindingContext: the page type has no settable BindingContext (yet)");
                    continue;
                }
                string expr;
                if (named.TryGetValue(value, out var fieldRef)) expr = fieldRef;
                else
                {
                    var vt = ResolveType(value.Name, value);
                    if (vt == null || !HasDefaultCtor(vt) || !IsAccessible(vt))
                    {
                        Report(Diags.Skipped, path, value, path, $"BindingContext {value.Name.LocalName}: type not found or no accessible parameterless constructor");
                        continue;
                    }
                    expr = "new " + Display(vt) + "()";
                }
                body.Append("            this.BindingContext = ").Append(expr).AppendLine(";");
            }
            // BindingContext="{vm:X}" on the root: an X made by its parameterless constructor, as the element form.
            var bcMatch = System.Text.RegularExpressions.Regex.Match((string)root.Attribute("BindingContext") ?? "", @"^\{\s*(\w+):(\w+)\s*\}$");
            if (bcMatch.Success && selfType != null && HasSettable(selfType, "BindingContext")
                && root.GetNamespaceOfPrefix(bcMatch.Groups[1].Value) is XNamespace bcNs
                && ResolveType(bcNs + bcMatch.Groups[2].Value, root) is ITypeSymbol bcType && HasDefaultCtor(bcType) && IsAccessible(bcType))
                body.Append("            this.BindingContext = new ").Append(Display(bcType)).AppendLine("();");

            // x:Key resources of the root whose value the text gives directly.
            foreach (var prop in root.Elements().Where(e => IsPropertyElement(e, "Resources")))
                EmitResources(p, prop, selfType, ignorable, named, body);

            var sb = new StringBuilder();
            sb.AppendLine("// <auto-generated>");
            sb.AppendLine("// Generated by Lanrobex.Stubs.XamlGenerator (stand-in for MAUI's XAML compiler) from");
            var shown = NormalisePath(path);
            var src = shown.LastIndexOf("/src/", StringComparison.Ordinal);
            sb.AppendLine("// " + (src >= 0 ? shown.Substring(src + 1) : shown));
            sb.AppendLine("// </auto-generated>");
            sb.AppendLine("#nullable disable");
            sb.AppendLine("#pragma warning disable");
            if (ns != null) sb.Append("namespace ").AppendLine(ns).AppendLine("{");
            sb.Append("    ").Append(cls == null ? "public " : "").Append("partial class ").Append(className).AppendLine(baseClause);
            sb.AppendLine("    {");
            sb.Append(fields);
            if (fields.Length > 0) sb.AppendLine();
            sb.AppendLine("        private void InitializeComponent()");
            sb.AppendLine("        {");
            sb.Append(body);
            sb.AppendLine("        }");
            sb.AppendLine("    }");
            if (ns != null) sb.AppendLine("}");
            return sb.ToString();
        }

        private void EmitResources(Parsed p, XElement prop, ITypeSymbol selfType, HashSet<string> ignorable,
            Dictionary<XElement, string> named, StringBuilder body)
        {
            var path = p.Source.Path;
            var lines = new List<KeyValuePair<string, string>>();
            CollectResources(path, prop, ignorable, named, lines, 0);
            if (lines.Count == 0) return;

            var resources = selfType == null ? null : FindMember(selfType, "Resources") as IPropertySymbol;
            if (resources == null)
            {
                Report(Diags.Skipped, path, prop, path, "Resources: the page type has no Resources property (yet); x:Key resources not added");
                return;
            }
            var dictType = resources.Type;
            var hasIndexer = AllMembers(dictType).OfType<IPropertySymbol>().Any(x => x.IsIndexer && x.SetMethod != null
                && x.Parameters.Length == 1 && x.Parameters[0].Type.SpecialType == SpecialType.System_String);
            var hasAdd = AllMembers(dictType).OfType<IMethodSymbol>().Any(m => m.Name == "Add" && m.Parameters.Length == 2
                && m.Parameters[0].Type.SpecialType == SpecialType.System_String);
            if (!hasIndexer && !hasAdd)
            {
                Report(Diags.Skipped, path, prop, path, $"Resources: {Display(dictType)} has no string indexer or Add(string, object) (yet)");
                return;
            }
            if (resources.SetMethod != null && dictType is INamedTypeSymbol nd && HasDefaultCtor(nd))
                body.Append("            if (this.Resources == null) this.Resources = new ").Append(Display(dictType)).AppendLine("();");
            var merged = FindMember(dictType, "MergedDictionaries") as IPropertySymbol;
            var canMerge = merged != null && AllMembers(merged.Type).OfType<IMethodSymbol>().Any(m => m.Name == "Add" && m.Parameters.Length == 1);
            foreach (var kv in lines)
            {
                if (kv.Key == null)
                {
                    if (canMerge) body.Append("            this.Resources.MergedDictionaries.Add(").Append(kv.Value).AppendLine(");");
                    continue;
                }
                if (hasIndexer) body.Append("            this.Resources[").Append(kv.Key).Append("] = ").Append(kv.Value).AppendLine(";");
                else body.Append("            this.Resources.Add(").Append(kv.Key).Append(", ").Append(kv.Value).AppendLine(");");
            }
        }

        // Keyed items of a Resources property element or a ResourceDictionary element; dictionaries merged
        // by Source (another .xaml of the project) come first, so that the file's own keys win.
        private void CollectResources(string path, XElement container, HashSet<string> ignorable,
            Dictionary<XElement, string> named, List<KeyValuePair<string, string>> lines, int depth)
        {
            var items = container.Elements().Where(e => !ignorable.Contains(e.Name.NamespaceName)).ToList();
            // First what is merged: <ResourceDictionary.MergedDictionaries>, and keyless <ResourceDictionary>
            // children (<X.Resources><ResourceDictionary>...</ResourceDictionary></X.Resources>, or one merged by Source).
            foreach (var item in items)
            {
                var local = item.Name.LocalName;
                if (local == "ResourceDictionary.MergedDictionaries")
                    foreach (var rd in item.Elements()) CollectMerged(path, rd, ignorable, lines, depth);
                else if (local == "ResourceDictionary" && item.Attribute(XName.Get("Key", XNs)) == null && depth < 8)
                {
                    if (item.Attribute("Source") != null) CollectMerged(path, item, ignorable, lines, depth);
                    CollectResources(path, item, ignorable, named, lines, depth + 1);
                }
            }
            // Then the keyed items, so that they win over merged ones.
            foreach (var item in items)
            {
                if (item.Name.LocalName.Contains(".")) continue;
                var key = (string)item.Attribute(XName.Get("Key", XNs));
                if (key == null) continue;
                var value = ResourceValue(item, named);
                if (value == null) continue;
                lines.Add(new KeyValuePair<string, string>(Literal(key), value));
            }
        }

        private void CollectMerged(string path, XElement rd, HashSet<string> ignorable, List<KeyValuePair<string, string>> lines, int depth)
        {
            var source = (string)rd.Attribute("Source");
            if (rd.Name.LocalName != "ResourceDictionary" && !rd.HasElements && !rd.Attributes().Any(a => !a.IsNamespaceDeclaration))
            {
                // <prefix:SomeResourceDictionary /> : a dictionary class merged as a whole (key null marks it).
                var t = ResolveType(rd.Name, rd);
                if (t != null && HasDefaultCtor(t) && IsAccessible(t))
                    lines.Add(new KeyValuePair<string, string>(null, "new " + Display(t) + "()"));
                return;
            }
            if (depth > 8) return;
            if (string.IsNullOrWhiteSpace(source))
            {
                // an inline <ResourceDictionary> among the merged ones
                if (rd.Name.LocalName == "ResourceDictionary") CollectResources(path, rd, ignorable, new Dictionary<XElement, string>(), lines, depth + 1);
                return;
            }
            var target = FindXaml(path, source.Trim());
            if (target == null)
            {
                Report(Diags.Skipped, path, rd, path, $"merged ResourceDictionary Source '{source}' not found among the XAML files");
                return;
            }
            CollectResources(path, target.Root, IgnorableNamespaces(target.Root), new Dictionary<XElement, string>(), lines, depth + 1);
        }

        private XDocument FindXaml(string fromPath, string source)
        {
            var rel = source.Split(';')[0].Replace('\\', '/');
            var dir = NormalisePath(fromPath);
            dir = dir.Substring(0, Math.Max(0, dir.LastIndexOf('/')));
            if (!rel.StartsWith("/", StringComparison.Ordinal))
            {
                var parts = new List<string>(dir.Split('/'));
                foreach (var part in rel.Split('/'))
                {
                    if (part == "..") { if (parts.Count > 0) parts.RemoveAt(parts.Count - 1); }
                    else if (part != "." && part.Length > 0) parts.Add(part);
                }
                if (_docs.TryGetValue(string.Join("/", parts), out var doc)) return doc;
            }
            // Project-rooted ("/Resources/Styles/Colors.xaml") or not beside the file: the one XAML ending so.
            var suffix = "/" + rel.TrimStart('/');
            var matches = _docs.Keys.Where(k => k.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)).ToList();
            return matches.Count == 1 ? _docs[matches[0]] : null;
        }

        private static string NormalisePath(string path) => path.Replace('\\', '/');

        private string ResourceValue(XElement item, Dictionary<XElement, string> named)
        {
            if (named.TryGetValue(item, out var field)) return field;
            var local = item.Name.LocalName;
            if (NotInterpreted.Contains(local)) return null;
            if (item.Attribute(XName.Get("TypeArguments", XNs)) != null) return null;
            var type = ResolveType(item.Name, item);
            if (type == null || type.TypeKind == TypeKind.Error || !IsAccessible(type)) return null;
            var text = string.Concat(item.Nodes().OfType<XText>().Select(t => t.Value)).Trim();
            var children = item.Elements().ToList();

            // Value given by the element's text: <x:Double>12</x:Double>, <Color>#FFF</Color>, <Thickness>5,10</Thickness>
            if (children.Count == 0 && text.Length > 0)
                return Convert(text, type);

            // Object made by its default constructor (converters...), with its literal attributes.
            // Elements whose content is more than property elements of themselves are not interpreted.
            if (children.Any(c => !c.Name.LocalName.StartsWith(local + ".", StringComparison.Ordinal))) return null;
            if (!(type is INamedTypeSymbol nt) || !HasDefaultCtor(nt)) return null;
            if (type.SpecialType != SpecialType.None) return Convert("", type);
            var inits = new List<string>();
            foreach (var a in item.Attributes())
            {
                if (a.IsNamespaceDeclaration || a.Name.NamespaceName.Length > 0) continue;
                var v = a.Value;
                if (v.StartsWith("{", StringComparison.Ordinal) && !v.StartsWith("{}", StringComparison.Ordinal)) continue;
                if (a.Name.LocalName.Contains(".")) continue;
                var pr = FindMember(type, a.Name.LocalName) as IPropertySymbol;
                if (pr == null || pr.SetMethod == null || pr.IsStatic || !_compilation.IsSymbolAccessibleWithin(pr.SetMethod, _compilation.Assembly)) continue;
                var conv = Convert(v, pr.Type);
                if (conv != null) inits.Add(a.Name.LocalName + " = " + conv);
            }
            return "new " + Display(type) + "()" + (inits.Count > 0 ? " { " + string.Join(", ", inits) + " }" : "");
        }

        // Converts a literal XAML text to a C# expression of the given type, or null if not simple.
        private string Convert(string text, ITypeSymbol type)
        {
            if (text.StartsWith("{}", StringComparison.Ordinal)) text = text.Substring(2);
            var inv = CultureInfo.InvariantCulture;
            switch (type.SpecialType)
            {
                case SpecialType.System_String: return Literal(text);
                case SpecialType.System_Object: return Literal(text);
                case SpecialType.System_Boolean:
                    return bool.TryParse(text, out var b) ? (b ? "true" : "false") : null;
                case SpecialType.System_Double:
                    return double.TryParse(text, NumberStyles.Float, inv, out var d) ? d.ToString("R", inv) + "d" : null;
                case SpecialType.System_Single:
                    return float.TryParse(text, NumberStyles.Float, inv, out var f) ? f.ToString("R", inv) + "f" : null;
                case SpecialType.System_Decimal:
                    return decimal.TryParse(text, NumberStyles.Float, inv, out var m) ? m.ToString(inv) + "m" : null;
                case SpecialType.System_Int32:
                    return int.TryParse(text, NumberStyles.Integer, inv, out var i) ? i.ToString(inv) : null;
                case SpecialType.System_Int64:
                    return long.TryParse(text, NumberStyles.Integer, inv, out var l) ? l.ToString(inv) + "L" : null;
                case SpecialType.System_Int16:
                    return short.TryParse(text, NumberStyles.Integer, inv, out var s) ? "(short)" + s.ToString(inv) : null;
                case SpecialType.System_Byte:
                    return byte.TryParse(text, NumberStyles.Integer, inv, out var by) ? "(byte)" + by.ToString(inv) : null;
                case SpecialType.System_Char:
                    return text.Length == 1 ? SymbolDisplay.FormatLiteral(text[0], true) : null;
            }
            if (type.TypeKind == TypeKind.Enum)
            {
                var parts = text.Split(',').Select(x => x.Trim()).ToList();
                if (parts.All(x => type.GetMembers(x).OfType<IFieldSymbol>().Any()))
                    return string.Join(" | ", parts.Select(x => Display(type) + "." + x));
                return null;
            }
            var full = type.ToDisplayString();
            if (full == "Microsoft.Maui.Graphics.Color")
            {
                if (text.StartsWith("#", StringComparison.Ordinal) && FindMember(type, "FromArgb") != null)
                    return Display(type) + ".FromArgb(" + Literal(text) + ")";
                var colors = _compilation.GetTypeByMetadataName("Microsoft.Maui.Graphics.Colors");
                if (colors != null && colors.GetMembers(text).Any(x => x.IsStatic)) return Display(colors) + "." + text;
                return null;
            }
            if (full == "Microsoft.Maui.Thickness" || full == "Microsoft.Maui.CornerRadius")
            {
                var nums = new List<string>();
                foreach (var part in text.Split(','))
                {
                    if (!double.TryParse(part.Trim(), NumberStyles.Float, inv, out var n)) return null;
                    nums.Add(n.ToString("R", inv) + "d");
                }
                if (full == "Microsoft.Maui.Thickness" && nums.Count == 2) nums = new List<string> { nums[0], nums[1], nums[0], nums[1] };
                var nt = (INamedTypeSymbol)type;
                if (!nt.InstanceConstructors.Any(c => c.Parameters.Length == nums.Count && c.DeclaredAccessibility == Accessibility.Public)) return null;
                return "new " + Display(type) + "(" + string.Join(", ", nums) + ")";
            }
            if (type is INamedTypeSymbol nn && nn.OriginalDefinition.SpecialType == SpecialType.System_Nullable_T)
                return Convert(text, nn.TypeArguments[0]);
            return null;
        }

        // ---------------------------------------------------------------- XAML helpers

        private static HashSet<string> IgnorableNamespaces(XElement root)
        {
            var set = new HashSet<string> { McNs, "http://schemas.microsoft.com/dotnet/2021/maui/design", "http://xamarin.com/schemas/2014/forms/design" };
            var ign = (string)root.Attribute(XName.Get("Ignorable", McNs));
            if (ign != null)
                foreach (var prefix in ign.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var ns = root.GetNamespaceOfPrefix(prefix);
                    if (ns != null) set.Add(ns.NamespaceName);
                }
            return set;
        }

        // Elements of the root's name scope: not inside DataTemplate/ControlTemplate content.
        private static IEnumerable<XElement> NamedScope(XElement root, HashSet<string> ignorable)
        {
            var stack = new Stack<XElement>();
            stack.Push(root);
            var list = new List<XElement>();
            while (stack.Count > 0)
            {
                var el = stack.Pop();
                if (ignorable.Contains(el.Name.NamespaceName)) continue;
                var local = el.Name.LocalName;
                if (el != root && (local == "DataTemplate" || local == "ControlTemplate")) continue;
                if (!local.Contains(".")) list.Add(el);
                foreach (var c in el.Elements().Reverse()) stack.Push(c);
            }
            return list.Where(e => e.Attribute(XName.Get("Name", XNs)) != null);
        }

        private static bool IsPropertyElement(XElement e, string property)
        {
            var local = e.Name.LocalName;
            return local.EndsWith("." + property, StringComparison.Ordinal);
        }

        private static string FieldModifier(XElement el)
        {
            var m = ((string)el.Attribute(XName.Get("FieldModifier", XNs)))?.Trim().ToLowerInvariant();
            switch (m)
            {
                case "public": return "public";
                case "internal": case "notpublic": case "assembly": return "internal";
                case "protected": case "family": return "protected";
                case "protected internal": case "famorassem": return "protected internal";
                default: return "private";
            }
        }

        // ---------------------------------------------------------------- type resolution

        private ITypeSymbol ResolveType(XName name, XElement at)
        {
            if (at.Attribute(XName.Get("TypeArguments", XNs)) != null) return null;
            var local = name.LocalName;
            var ns = name.NamespaceName;
            if (local.Contains(".")) return null;
            if (ns == XNs)
                return XTypes.TryGetValue(local, out var st) ? _compilation.GetSpecialType(st)
                    : local == "TimeSpan" ? _compilation.GetTypeByMetadataName("System.TimeSpan")
                    : local == "Uri" ? _compilation.GetTypeByMetadataName("System.Uri") : null;
            if (ns == MauiNs)
            {
                foreach (var n in MauiNamespaces)
                {
                    var t = _compilation.GetTypeByMetadataName(n + "." + local);
                    if (t != null) return t;
                }
                return null;
            }
            if (ns == ToolkitNs)
            {
                if (_toolkitTypes == null) _toolkitTypes = IndexTypes(new[] { "CommunityToolkit", "Maui" });
                return _toolkitTypes.TryGetValue(local, out var list) && list.Count >= 1 ? list[0] : null;
            }
            var clrNs = ClrNamespace(ns);
            if (clrNs != null)
                return _compilation.GetTypeByMetadataName(clrNs.Length == 0 ? local : clrNs + "." + local);
            return null;
        }

        private static string ClrNamespace(string xmlns)
        {
            string rest = null;
            if (xmlns.StartsWith("clr-namespace:", StringComparison.Ordinal)) rest = xmlns.Substring("clr-namespace:".Length);
            else if (xmlns.StartsWith("using:", StringComparison.Ordinal)) rest = xmlns.Substring("using:".Length);
            if (rest == null) return null;
            var semi = rest.IndexOf(';');
            return (semi >= 0 ? rest.Substring(0, semi) : rest).Trim();
        }

        // Where a type is not found under the given clr-namespace, name the namespaces that have it.
        private string MismatchHint(XName name)
        {
            var found = FindOwnTypes(name.LocalName);
            if (found.Count == 0) return "";
            return "; a type of that name exists in " + string.Join(", ", found.Select(t => t.ContainingNamespace.ToDisplayString()).Distinct());
        }

        private List<INamedTypeSymbol> FindOwnTypes(string local)
        {
            if (_ownTypes == null)
            {
                _ownTypes = new Dictionary<string, List<INamedTypeSymbol>>();
                Collect(_compilation.Assembly.GlobalNamespace, _ownTypes);
            }
            return _ownTypes.TryGetValue(local, out var l) ? l : new List<INamedTypeSymbol>();
        }

        private void ReportUnresolvedEverywhere(Parsed p)
        {
            var ignorable = IgnorableNamespaces(p.Doc.Root);
            var seen = new HashSet<string>();
            foreach (var el in p.Doc.Root.DescendantsAndSelf())
            {
                if (ignorable.Contains(el.Name.NamespaceName) || el.Name.LocalName.Contains(".")) continue;
                if (el.Attribute(XName.Get("TypeArguments", XNs)) != null) continue;
                if (el.Name.NamespaceName == XNs) continue;
                if (ResolveType(el.Name, el) != null) continue;
                if (!seen.Add(el.Name.ToString())) continue;
                var li = (IXmlLineInfo)el;
                Report(Diags.AnyUnresolved, p.Source.Path, el, p.Source.Path, li.LineNumber, el.Name.LocalName, el.Name.NamespaceName, MismatchHint(el.Name));
            }
        }

        private Dictionary<string, List<INamedTypeSymbol>> IndexTypes(string[] nsPath)
        {
            var result = new Dictionary<string, List<INamedTypeSymbol>>();
            INamespaceSymbol ns = _compilation.GlobalNamespace;
            foreach (var part in nsPath)
            {
                ns = ns?.GetNamespaceMembers().FirstOrDefault(n => n.Name == part);
            }
            if (ns != null) Collect(ns, result);
            return result;
        }

        private static void Collect(INamespaceSymbol ns, Dictionary<string, List<INamedTypeSymbol>> into)
        {
            foreach (var t in ns.GetTypeMembers())
            {
                if (!into.TryGetValue(t.Name, out var list)) into[t.Name] = list = new List<INamedTypeSymbol>();
                list.Add(t);
            }
            foreach (var n in ns.GetNamespaceMembers()) Collect(n, into);
        }

        // ---------------------------------------------------------------- symbol helpers

        private static string Display(ITypeSymbol t) => t.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);

        private static string Literal(string s) => SymbolDisplay.FormatLiteral(s, true);

        private bool IsAccessible(ITypeSymbol t) => _compilation.IsSymbolAccessibleWithin(t, _compilation.Assembly);

        private bool HasDefaultCtor(ITypeSymbol t)
        {
            if (t.SpecialType != SpecialType.None) return t.IsValueType || t.SpecialType == SpecialType.System_String || t.SpecialType == SpecialType.System_Object;
            if (!(t is INamedTypeSymbol nt) || nt.IsAbstract || nt.IsStatic || nt.TypeKind == TypeKind.Error) return false;
            if (nt.TypeKind == TypeKind.Struct) return true;
            if (nt.TypeKind != TypeKind.Class || nt.IsGenericType) return false;
            return nt.InstanceConstructors.Any(c => c.Parameters.All(x => x.IsOptional || x.IsParams)
                && _compilation.IsSymbolAccessibleWithin(c, _compilation.Assembly));
        }

        private static bool Derives(ITypeSymbol t, ITypeSymbol baseType)
        {
            for (var b = t; b != null; b = b.BaseType)
                if (SymbolEqualityComparer.Default.Equals(b, baseType)) return true;
            return false;
        }

        private static IEnumerable<ISymbol> AllMembers(ITypeSymbol t)
        {
            for (var b = t; b != null; b = b.BaseType)
                foreach (var m in b.GetMembers()) yield return m;
        }

        private static ISymbol FindMember(ITypeSymbol t, string name)
        {
            for (var b = t; b != null; b = b.BaseType)
            {
                var m = b.GetMembers(name).FirstOrDefault();
                if (m != null) return m;
            }
            return null;
        }

        private static bool HasSettable(ITypeSymbol t, string name) =>
            FindMember(t, name) is IPropertySymbol p && p.SetMethod != null;
    }
}
