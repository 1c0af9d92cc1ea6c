// Stand-in for Windows Phone 7.1's Silverlight runtime, as far as the app's code and XAML use it. Nothing is
// drawn: the console start (Emulator.cs) shows the texts.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        /// <summary>
        /// Every Application constructed replaces Current.
        /// </summary>
        public Application() { Current = this; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public UIElement RootVisual { get; set; }
        public static void LoadComponent(object component, Uri resourceLocator) => Xaml.Load(component, resourceLocator);
    }

    public class SilverlightHost { public Interop.Content Content { get; } = new Interop.Content(); }

    public class DependencyObject { public Threading.Dispatcher Dispatcher { get; } = new Threading.Dispatcher(); }

    public class UIElement : DependencyObject { public event EventHandler<Input.KeyEventArgs> KeyDown; }

    public class FrameworkElement : UIElement
    {
        // what this element's XAML built, in document order
        internal readonly List<object> Elements = new List<object>();
        public string Name { get; set; }
        /// <summary>
        /// Searches only the flat list this element's XAML built, not a name scope.
        /// </summary>
        public object FindName(string name) => Elements.OfType<FrameworkElement>().FirstOrDefault(e => e.Name == name);
    }

    public class RoutedEventArgs : EventArgs { }

    public enum MessageBoxButton { OK, OKCancel }
    public enum MessageBoxResult { None, OK, Cancel }

    // OKCancel reads the answer: "ok" is OK, anything else Cancel.
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) => Show(messageBoxText, "", MessageBoxButton.OK);
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("[" + caption + "] " + messageBoxText + (button == MessageBoxButton.OK ? "" : " (ok/cancel)"));
            return button == MessageBoxButton.OK || Console.ReadLine() == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }
}

namespace System.Windows.Interop
{
    public class Content
    {
        /// <summary>
        /// Fixed at 480 by 800 unless set, where the runtime reports the real display size.
        /// </summary>
        public double ActualWidth { get; set; } = 480;
        public double ActualHeight { get; set; } = 800;
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// Runs the action at once on the calling thread, where Silverlight queues it for the UI
    /// thread.
    /// </summary>
    public class Dispatcher { public void BeginInvoke(Action a) => a(); }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement { public Brush Background { get; set; } }
    public class ContentControl : Control { public object Content { get; set; } }
    public class UserControl : Control { public UIElement Content { get; set; } }
    public class ItemsControl : Control { public List<object> Items { get; } = new List<object>(); }
    public class StackPanel : FrameworkElement { public List<UIElement> Children { get; } = new List<UIElement>(); }
    public class TextBlock : FrameworkElement { public string Text { get; set; } }
    public class Button : ContentControl { public event EventHandler<RoutedEventArgs> Click; }
    public class SelectionChangedEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Controls.Primitives
{
    public class Popup : FrameworkElement
    {
        internal static readonly List<Popup> Open = new List<Popup>();
        public UIElement Child { get; set; }
        /// <summary>
        /// Opening only adds the popup to Open, which Emulator.Screen lists before the page;
        /// nothing is drawn.
        /// </summary>
        public bool IsOpen
        {
            get => Open.Contains(this);
            set { lock (Open) if (value) Open.Add(this); else Open.Remove(this); }
        }
    }
}

namespace System.Windows.Input
{
    public class KeyEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Media
{
    public class Brush { }
    public class ImageSource { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; }
        public override string ToString() => Color.ToString();
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
        public override string ToString() => ImageSource.ToString();
    }

    public struct Color
    {
        public byte A, R, G, B;
        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public static class Colors { public static Color Black => new Color { A = 255 }; }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get; }
        public override string ToString() => UriSource.OriginalString;
    }
}

// namespaces that MainPage.xaml.cs names and takes nothing from
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
