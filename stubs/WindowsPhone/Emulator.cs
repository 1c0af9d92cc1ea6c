// Stand-in for the phone itself, the console start: it launches the app as the phone does (App, then the
// manifest's NavigationPage), shows the screen as text and passes taps and keys on.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Info;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone
{
    public static class Emulator
    {
        public static bool Quit { get; private set; }
        static PhoneApplicationFrame Frame => (PhoneApplicationFrame)Application.Current.RootVisual;
        static PhoneApplicationPage Page => (PhoneApplicationPage)Frame.Content;

        public static void Main()
        {
            Start();
            while (!Quit)
            {
                Console.Write(Screen());
                if (Console.ReadLine() is not { } line) break;
                Do(line);
            }
        }

        public static void Start()
        {
            var assembly = typeof(Emulator).Assembly;
            Quit = false;
            Activator.CreateInstance(assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Application))));
            var task = XDocument.Load(assembly.GetManifestResourceStream("WMAppManifest.xml")).Descendants().Single(e => e.Name.LocalName == "DefaultTask");
            Frame.Navigate(new Uri("/" + task.Attribute("NavigationPage").Value, UriKind.Relative));
        }

        // a text that can be tapped taps it; "<Event> <text>" raises that event; back, power and keyboard are the phone's
        public static void Do(string line)
        {
            var words = line.Split(' ', 2);
            if (line == "back") Back();
            else if (line == "power") DeviceStatus.PowerSource ^= PowerSource.External;
            else if (line == "keyboard") DeviceStatus.IsKeyboardDeployed = !DeviceStatus.IsKeyboardDeployed;
            else if (Find(line) is { } element) Raise(element, "Click");
            else if (words.Length == 2 && Find(words[1]) is { } target) Raise(target, words[0]);
            else Console.WriteLine("? " + line);
        }

        static void Back()
        {
            var e = new CancelEventArgs();
            Page.PressBack(e);
            if (e.Cancel) return;
            if (Frame.CanGoBack) Frame.GoBack();
            else Quit = true;
        }

        // the open popups' texts, then the page's: "name: text" where named, [background] where set
        public static string Screen()
        {
            var screen = new StringBuilder();
            lock (Popup.Open)
                foreach (var e in Popup.Open.SelectMany(p => ((FrameworkElement)p.Child).Elements).Concat(Page.Elements).Where(e => Text(e) != null))
                    screen.AppendLine((e is FrameworkElement { Name.Length: > 0 } f ? f.Name + ": " : "") + Text(e)
                        + (e is Control { Background: { } b } ? " [" + b + "]" : ""));
            return screen.Append("> ").ToString();
        }

        static string Text(object e) => e switch
        {
            TextBlock t => t.Text ?? "",
            Button b => b.Content as string,
            MenuItem m => m.Header as string,
            ApplicationBarMenuItem m => m.Text,
            _ => null
        };

        /// <summary>
        /// Only the page's elements are searched, so texts in open popups are shown but cannot be
        /// tapped.
        /// </summary>
        static object Find(string text) => Page.Elements.FirstOrDefault(e => Text(e) == text);

        /// <summary>
        /// Raises an event by invoking its private delegate field of the same name, with the target
        /// as sender and new default args; a name with no such field, or a field with no handler,
        /// does nothing.
        /// </summary>
        static void Raise(object target, string name)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) is { } field)
                {
                    var args = field.FieldType.GetMethod("Invoke").GetParameters()[1].ParameterType;
                    ((Delegate)field.GetValue(target))?.DynamicInvoke(target, Activator.CreateInstance(args));
                    return;
                }
        }

        internal static void Print(string what, object o) => Console.WriteLine("[" + what + "] " + o.GetType().Name
            + string.Concat(o.GetType().GetProperties().Select(p => " " + p.Name + "=" + p.GetValue(o))));
    }
}
