// Stand-in for the Windows Phone 7.1 SDK, its toolkit's context menu and the SmartMad ad SDK, as far as the app
// uses them. Device facts are settable; launchers, choosers and tiles print what the phone would open.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : UserControl
    {
        // the frame that shows the page does its navigation
        public PhoneApplicationFrame NavigationService { get; internal set; }
        public Shell.ApplicationBar ApplicationBar { get; set; }
        protected virtual void OnBackKeyPress(CancelEventArgs e) { }
        internal void PressBack(CancelEventArgs e) => OnBackKeyPress(e);
    }

    // Creates the x:Class of the XAML it navigates to, and keeps the back stack.
    public class PhoneApplicationFrame : ContentControl
    {
        readonly Stack<object> backStack = new Stack<object>();
        public bool CanGoBack => backStack.Count > 0;
        /// <summary>
        /// Builds the page at once and returns true; the SDK navigates asynchronously and raises
        /// navigation events that this stub never raises.
        /// </summary>
        public bool Navigate(Uri source)
        {
            var page = (PhoneApplicationPage)Activator.CreateInstance(Xaml.ClassOf(source));
            page.NavigationService = this;
            if (Content != null) backStack.Push(Content);
            Content = page;
            return true;
        }
        public void GoBack() => Content = backStack.Pop();
    }

    public class Pivot : ItemsControl
    {
        public object Title { get; set; }
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
    }

    public class PivotItem : ContentControl { public object Header { get; set; } }

    public class ContextMenu : ItemsControl { }

    public class MenuItem : ItemsControl
    {
        public object Header { get; set; }
        public event EventHandler<RoutedEventArgs> Click;
    }

    // the console taps the menu's items among the page's elements
    public static class ContextMenuService
    {
        /// <summary>
        /// Does nothing here; the toolkit attaches the menu to the element for a long press.
        /// </summary>
        public static void SetContextMenu(DependencyObject element, ContextMenu value) { }
    }
}

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar
    {
        public List<object> Buttons { get; } = new List<object>();
        public List<object> MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public event EventHandler Click;
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem { public Uri IconUri { get; set; } }

    public class StandardTileData
    {
        public string Title { get; set; }
        public Uri BackgroundImage { get; set; }
        public Uri BackBackgroundImage { get; set; }
        public string BackTitle { get; set; }
        public string BackContent { get; set; }
    }

    public class ShellTile
    {
        static readonly List<string> tiles = new List<string>();

        // as on the phone, a second tile for one navigation URI is refused
        public static void Create(Uri navigationUri, StandardTileData initialData)
        {
            if (tiles.Contains(navigationUri.OriginalString)) throw new InvalidOperationException("Tile already exists.");
            tiles.Add(navigationUri.OriginalString);
            Emulator.Print("磁贴 " + navigationUri, initialData);
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    /// <summary>
    /// The SDK's task classes share no such base; here Show only prints the task and its property
    /// values instead of opening an app.
    /// </summary>
    public class Launcher
    {
        public virtual void Show() => Emulator.Print("打开", this);
    }

    public class SmsComposeTask : Launcher { public string Body { get; set; } }

    public class EmailComposeTask : Launcher
    {
        public string To { get; set; }
        public string Cc { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    public class PhoneCallTask : Launcher
    {
        public string PhoneNumber { get; set; }
        public string DisplayName { get; set; }
    }

    public class WebBrowserTask : Launcher { public Uri Uri { get; set; } }

    public enum ConnectionSettingsType { WiFi, Bluetooth, Cellular, AirplaneMode }
    public class ConnectionSettingsTask : Launcher { public ConnectionSettingsType ConnectionSettingsType { get; set; } }

    public enum MarketplaceContentType { Applications = 1, Music }
    public class MarketplaceHubTask : Launcher { public MarketplaceContentType ContentType { get; set; } }

    public class MarketplaceReviewTask : Launcher { }

    public enum TaskResult { None, OK, Cancel }

    public class PhoneNumberResult : EventArgs
    {
        public TaskResult TaskResult { get; set; }
        public string DisplayName { get; set; }
        public string PhoneNumber { get; set; }
    }

    // The contact picker reads "name number"; an empty line cancels.
    public class PhoneNumberChooserTask : Launcher
    {
        public event EventHandler<PhoneNumberResult> Completed;
        public override void Show()
        {
            Console.WriteLine("[选择联系人] 姓名 号码:");
            var contact = (Console.ReadLine() ?? "").Split(' ', 2);
            Completed?.Invoke(this, contact.Length < 2 ? new PhoneNumberResult { TaskResult = TaskResult.Cancel }
                : new PhoneNumberResult { TaskResult = TaskResult.OK, DisplayName = contact[0], PhoneNumber = contact[1] });
        }
    }
}

namespace Microsoft.Phone.Info
{
    public enum PowerSource { Battery, External }

    public static class DeviceStatus
    {
        static PowerSource powerSource;
        static bool isKeyboardDeployed;
        public static event EventHandler PowerSourceChanged, KeyboardDeployedChanged;
        public static string DeviceManufacturer { get; set; }
        public static string DeviceName { get; set; } = Environment.MachineName;
        public static string DeviceFirmwareVersion { get; set; }
        public static string DeviceHardwareVersion { get; set; }
        /// <summary>
        /// Memory figures default to the host process and machine, not to a phone.
        /// </summary>
        public static long DeviceTotalMemory { get; set; } = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
        public static long ApplicationCurrentMemoryUsage { get; set; } = Environment.WorkingSet;
        public static long ApplicationMemoryUsageLimit { get; set; } = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
        public static long ApplicationPeakMemoryUsage { get; set; } = System.Diagnostics.Process.GetCurrentProcess().PeakWorkingSet64;
        public static bool IsKeyboardPresent { get; set; }

        public static bool IsKeyboardDeployed
        {
            get => isKeyboardDeployed;
            // Setting raises the change event at once with a null sender, even when the value is
            // unchanged; on the phone these facts are read-only and the system raises the events.
            set { isKeyboardDeployed = value; KeyboardDeployedChanged?.Invoke(null, EventArgs.Empty); }
        }

        public static PowerSource PowerSource
        {
            get => powerSource;
            set { powerSource = value; PowerSourceChanged?.Invoke(null, EventArgs.Empty); }
        }
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    public static class DeviceNetworkInformation
    {
        public static string CellularMobileOperator { get; set; }
        public static bool IsCellularDataEnabled { get; set; }
        public static bool IsCellularDataRoamingEnabled { get; set; }
        public static bool IsNetworkAvailable { get; set; } = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        public static bool IsWiFiEnabled { get; set; }
    }

    public enum NetworkInterfaceType { None, Ethernet, Wireless80211, MobileBroadbandGsm }

    public static class NetworkInterface { public static NetworkInterfaceType NetworkInterfaceType { get; set; } }

    public class NetworkException : Exception { }
}

namespace Microsoft.Devices.Sensors
{
    public static class Accelerometer { public static bool IsSupported { get; set; } }
    public static class Gyroscope { public static bool IsSupported { get; set; } }
    public static class Compass { public static bool IsSupported { get; set; } }
}

namespace SmartMad.Ads.WindowsPhone7 { }
