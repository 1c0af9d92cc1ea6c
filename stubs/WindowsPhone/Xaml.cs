// Stand-in for Silverlight's XAML reader (Application.LoadComponent): builds a XAML file's elements onto its
// component, and names the x:Class that the frame creates. WindowsPhone.targets embeds the files.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    static class Xaml
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        /// <summary>
        /// The content property is the first of these names the type has, where Silverlight reads
        /// each type's ContentProperty attribute.
        /// </summary>
        static readonly string[] ContentProperties = { "Content", "Items", "Children", "Buttons" };

        // "/X.xaml" and "/MangoPhoneHelper;component/X.xaml" are the resource X.xaml
        static XElement Read(Uri uri) => XDocument.Load(typeof(Xaml).Assembly.GetManifestResourceStream(
            uri.OriginalString.Substring(uri.OriginalString.LastIndexOf('/') + 1))).Root;

        internal static Type ClassOf(Uri uri) => typeof(Xaml).Assembly.GetType((string)Read(uri).Attribute(X + "Class"));

        internal static void Load(object component, Uri uri) => Fill(component, component, Read(uri));

        static void Fill(object component, object o, XElement x)
        {
            foreach (var a in x.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class"))
            {
                var e = o.GetType().GetEvent(a.Name.LocalName);
                if (a.Name == X + "Name")
                    ((FrameworkElement)o).Name = a.Value;
                else if (e != null)
                    e.AddEventHandler(o, Delegate.CreateDelegate(e.EventHandlerType, component,
                        component.GetType().GetMethod(a.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
                else
                    Set(o, null, a.Name.LocalName, a.Value);
            }
            foreach (var c in x.Elements())
            {
                var dot = c.Name.LocalName.IndexOf('.');
                if (dot < 0)
                    Set(o, null, ContentProperties.First(n => o.GetType().GetProperty(n) != null), Make(component, c));
                else
                    foreach (var child in c.Elements())
                        Set(o, TypeOf(c.Name.Namespace + c.Name.LocalName.Substring(0, dot)), c.Name.LocalName.Substring(dot + 1), Make(component, child));
            }
        }

        static object Make(object component, XElement x)
        {
            // Every element, however deeply nested, joins the component's flat Elements list.
            var o = Activator.CreateInstance(TypeOf(x.Name));
            ((FrameworkElement)component).Elements.Add(o);
            Fill(component, o, x);
            return o;
        }

        // o's property, an item of o's collection, or an attached property: owner.SetName(o, value)
        static void Set(object o, Type owner, string name, object value)
        {
            var p = o.GetType().GetProperty(name);
            if (p == null)
                owner.GetMethod("Set" + name).Invoke(null, new[] { o, value });
            else if (p.GetValue(o) is IList list)
                list.Add(value);
            else
                p.SetValue(o, value is string s && p.PropertyType != typeof(object)
                    ? TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(s) : value);
        }

        static Type TypeOf(XName name)
        {
            var ns = name.NamespaceName;
            // Elements without a clr-namespace resolve only to System.Windows.Controls in this
            // assembly.
            return typeof(Xaml).Assembly.GetType((ns.StartsWith("clr-namespace:")
                ? ns.Substring(14).Split(';')[0] : "System.Windows.Controls") + "." + name.LocalName);
        }
    }
}
