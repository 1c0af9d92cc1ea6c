/*
 * Runs the main page of a phone-information app. The constructor opens a splash popup, which a
 * background worker closes after two seconds. It then fills text blocks with hardware, system and
 * network readings and subscribes to power-source and keyboard changes so that those fields stay
 * current. The text blocks act as shared state: GetInfoBody reads them back to build the report
 * sent by the email and SMS share handlers, so the report shows whatever was last written. The
 * other handlers launch phone tasks, move to other pages, pin a start tile and ask for
 * confirmation before the back key leaves the app.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Info;
using System.ComponentModel;
using Microsoft.Phone.Tasks;
using System.Windows.Media.Imaging;
using System.Text;
using Microsoft.Phone.Net.NetworkInformation;
using SmartMad.Ads.WindowsPhone7;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Shell;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Globalization;
using Microsoft;
using MangoPhoneHelper;
namespace MangoPhoneHelper
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Holds the worker that only waits out the splash delay; RunBackgroundWorker attaches its
        /// handlers and starts it.
        /// </summary>
        BackgroundWorker backgroundWorker;
        /// <summary>
        /// Shows the splash screen over the page; it stays open until the worker completes and
        /// closes it on the UI thread.
        /// </summary>
        Popup myPopup;

        /// <summary>
        /// Kept as a field so that its Completed handler is attached once in the constructor,
        /// however often Call_Click shows the chooser.
        /// </summary>
        PhoneNumberChooserTask phoneNumberChooserTask;
        // Constructor
        public MainPage()
        {
            InitializeComponent();


            // Setting IsOpen in the initializer shows the splash immediately, before any data
            // collection below runs.
            myPopup = new Popup
            {
                IsOpen = true,
                Child = new SplashScreen()
            };

            backgroundWorker = new BackgroundWorker();
            // Must follow the assignment above, because RunBackgroundWorker subscribes to and
            // starts the instance held in the field.
            RunBackgroundWorker();


            phoneNumberChooserTask = new PhoneNumberChooserTask();
            // Attaching here rather than in Call_Click keeps a second tap from adding a duplicate
            // handler and placing the call twice.
            phoneNumberChooserTask.Completed += phoneNumberChooserTask_Completed;

            // Phone State and Performance
            DeviceStatus.PowerSourceChanged += DeviceStatus_PowerSourceChanged;
            DeviceStatus.KeyboardDeployedChanged += DeviceStatus_KeyboardDeployedChanged;
            // These three collectors write the text blocks that GetInfoBody later reads, so
            // sharing before construction finishes would send empty fields.
            CollectHardwareInfo();
            CollectNetworkInfo();
            OSInfo();

        }


        private void RunBackgroundWorker()
        {

            backgroundWorker.DoWork += (s, args) =>
            {
                // Sleeping on the worker thread fixes the splash duration at two seconds without
                // blocking the UI thread that draws the popup.
                Thread.Sleep(2000);
            };


            backgroundWorker.RunWorkerCompleted += (s, args) =>
            {

                // Closing the popup goes through the dispatcher so that the UI element is only
                // touched on the UI thread.
                Dispatcher.BeginInvoke(() =>
                {
                    myPopup.IsOpen = false;

                });
            };


            // Starts only after both handlers are attached, so the completion event cannot fire
            // before anything listens for it.
            backgroundWorker.RunWorkerAsync();
        }


        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Moves to the splash page through a relative URI, which puts this page on the back
            // stack.
            NavigationService.Navigate(new Uri("/SplashScreen.xaml",
           UriKind.Relative));

        }

        #region 网络状态提示


        //1) Get the name of the mobile operator 返回字符串，empty 为不可用
        //2) Check if cellular data is enabled or not 
        //3) Check if cellular data roaming is enabled or not 
        //4) Check whether the network is available or not 
        //5) Check whether WiFi is enabled or not 返回字符串，empty 为禁用
        //6) get the network interface type  unknow
        public void CollectNetworkInfo()
        {
            // Each line turns a boolean network flag into a display word, so the shared report
            // holds text and not True or False.
            tbCellularMobileOperator.Text = DeviceNetworkInformation.CellularMobileOperator;
            tbIsCellularDataEnabled.Text = DeviceNetworkInformation.IsCellularDataEnabled ? "可用" : "禁用";
            tbIsCellularDataRoamingEnabled.Text = DeviceNetworkInformation.IsCellularDataRoamingEnabled ? "可用" : "禁用";
            tbIsNetworkAvailable.Text = DeviceNetworkInformation.IsNetworkAvailable ? "可用" : "不可用";
            tbIsWiFiEnabled.Text = DeviceNetworkInformation.IsWiFiEnabled ? "启用" : "禁用";
            try
            {
                // The enum name of the current interface type is shown as it is, for example
                // Wireless80211 or MobileBroadbandGsm.
                tbNetworkType.Text = NetworkInterface.NetworkInterfaceType.ToString();
            }
            catch (NetworkException e)
            {
                MessageBox.Show("获取网络信息出错了");
                // Rethrows after the message, and since the constructor calls this method, the
                // failure propagates out of page construction.
                throw e;
            
            }

        }


        #endregion

        #region 系统和程序信息

        //WindowsPhone系统启动后的时间毫秒数
        public static string formatLongToTimeStr(int l)
        {
            // Splits milliseconds into hours, minutes and seconds; for example 3725000 gives temp
            // 3725, then minute 62 and temp 5, then hour 1 and minute 2, giving "1时2分5秒".
            int hour = 0;
            int minute = 0;
            var temp = l / 1000;
            // Each split happens only once a unit overflows, so a value under 60000 leaves minute
            // and hour at zero.
            if (temp >= 60)
            {
                minute = temp / 60;
                temp %= 60;
            }
            if (minute >= 60)
            {
                hour = minute / 60;
                minute %= 60;
            }

            return hour + "时" + minute + "分" + temp + "秒";
        }

        public void OSInfo()
        {
            tbOSVersion.Text = "Windows Phone " + Environment.OSVersion.Version;
            tbPlatform.Text = Environment.OSVersion.Platform.ToString();
            // TickCount is the number of milliseconds since the system started, which is the
            // uptime that formatLongToTimeStr formats.
            tbTickCount.Text = formatLongToTimeStr(Environment.TickCount);
            tbcurrentLang.Text = CultureInfo.CurrentCulture.DisplayName;
            // Subtracting the uptime from the current local time gives the moment the phone last
            // started.
            tbLastRunTime.Text = DateTime.Now.AddMilliseconds(-Environment.TickCount).ToString();

        }

        #endregion

        #region Hard Wear Info

        public void CollectHardwareInfo()
        {
            // The outer catch covers every reading, so one failing property skips all fields after
            // it and shows a single message instead.
            try
            {
                deviceManufacturerTextBlock.Text = DeviceStatus.DeviceManufacturer;
                deviceNameTextBlock.Text = DeviceStatus.DeviceName;
                deviceFirmwareVersionTextBlock.Text = DeviceStatus.DeviceFirmwareVersion;
                deviceHardwareVersionTextBlock.Text = DeviceStatus.DeviceHardwareVersion;
                // Integer division truncates, so 536870912 bytes shows as 512MB and anything under
                // 1 MB shows as 0MB.
                deviceTotalMemoryTextBlock.Text = (DeviceStatus.DeviceTotalMemory / 1024 / 1024) + "MB";
                appCurrentMemoryUsageTextBlock.Text = (DeviceStatus.ApplicationCurrentMemoryUsage / 1024 / 1024) + "MB";
                appMemoryUsageLimitTextBlock.Text = (DeviceStatus.ApplicationMemoryUsageLimit / 1024 / 1024) + "MB";
                appPeakMemoryUsageTextBlock.Text = (DeviceStatus.ApplicationPeakMemoryUsage / 1024 / 1024) + "MB";
                isKeyboardPresentTextBlock.Text = DeviceStatus.IsKeyboardPresent ? "是" : "否";
                isKeyboardDeployedTextBlock.Text = DeviceStatus.IsKeyboardDeployed ? "是" : "否";
                powerSourceTextBlock.Text = DeviceStatus.PowerSource == Microsoft.Phone.Info.PowerSource.Battery ? "电池电源" : "外接电源";
                // Uses the same IsKeyboardDeployed flag as the line above, so both fields always
                // agree, and the keyboard handler refreshes both together.
                tbIsAvbKeyboard.Text = DeviceStatus.IsKeyboardDeployed ? "可用" : "不可用";
                //获取剩余空间
                try
                {
                    // The using block disposes the store handle once the free space has been read.
                    using (IsolatedStorageFile userStore = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        // Converts bytes to gigabytes with three decimals; 2147483648 bytes gives
                        // 2G and 1610612736 gives 1.5G.
                        tbStoregeCanUse.Text = Math.Round(userStore.AvailableFreeSpace / 1024.0 / 1024 / 1024, 3) + "G";
                    }
                }
                catch (IsolatedStorageException)
                {
                    // Handled here so that a storage failure still lets the resolution and sensor
                    // fields below be filled.
                    MessageBox.Show("获取可用空间时出错");
                }

                // The size is the laid-out size of the application's root content, read after the
                // storage step.
                var width = Application.Current.Host.Content.ActualWidth.ToString();
                var height = Application.Current.Host.Content.ActualHeight.ToString();
                tbResolution.Text = width + "x" + height;
                tbAcc.Text = Microsoft.Devices.Sensors.Accelerometer.IsSupported ? "支持" : "不支持";
                tbGyroscope.Text = Microsoft.Devices.Sensors.Gyroscope.IsSupported ? "支持" : "不支持";
                tbCompass.Text = Microsoft.Devices.Sensors.Compass.IsSupported ? "支持" : "不支持";
            }
            catch
            {
                // Catches any exception from the readings above that the storage catch did not
                // handle.
                MessageBox.Show("获取手机信息出错");
            }
        }

        #endregion

        #region Click Event

        private void SMS_Click(object sender, RoutedEventArgs e)
        {
            SmsComposeTask smsComposeTask = new SmsComposeTask();
            smsComposeTask.Show();
        }


        #region 打电话
        /// <summary>
        /// Places the call only when the user picked a number; a cancelled chooser does nothing.
        /// </summary>
        void phoneNumberChooserTask_Completed(object sender, PhoneNumberResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                var pt = new Microsoft.Phone.Tasks.PhoneCallTask();
                pt.DisplayName = e.DisplayName;
                pt.PhoneNumber = e.PhoneNumber;
                pt.Show();
            }
        }

        private void Call_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Show can throw InvalidOperationException, for instance when it is invoked while
                // a chooser is already being shown.
                phoneNumberChooserTask.Show();
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show("An error occurred.");
            }
        }
        #endregion

        #region 发邮件
        private void btn_SendEMail_Click(object sender, RoutedEventArgs e)
        {

            // Asks the user to check their mail setup first; choosing Cancel skips the compose
            // task entirely.
            MessageBoxResult result = MessageBox.Show("嘿，发邮件之前去看看你配置了邮箱没有！", "操作提示", MessageBoxButton.OKCancel);

            if (result == MessageBoxResult.OK)
            {
                EmailComposeTask emailComposeTask = new EmailComposeTask();


                // Opens an empty compose screen; the user fills in the recipients, subject and
                // body.
                emailComposeTask.Show();


            }



        }
        #endregion
        private void btn_explore_Click(object sender, RoutedEventArgs e)
        {
            WebBrowserTask webBrowserTask = new Microsoft.Phone.Tasks.WebBrowserTask();
            // The browser task needs an absolute URI, so UriKind.Absolute is given explicitly.
            webBrowserTask.Uri = new Uri("http://msdn.microsoft.com", UriKind.Absolute);
            webBrowserTask.Show();
        }
        private void WIFI_Click(object sender, RoutedEventArgs e)
        {
            ConnectionSettingsTask connectionSettingsTask = new ConnectionSettingsTask();
            // The four connection handlers differ only in this settings type, each opening the
            // matching system settings page.
            connectionSettingsTask.ConnectionSettingsType = ConnectionSettingsType.WiFi;
            connectionSettingsTask.Show();
        }

        private void Bluetooth_Click(object sender, RoutedEventArgs e)
        {
            ConnectionSettingsTask connectionSettingsTask = new ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = ConnectionSettingsType.Bluetooth;
            connectionSettingsTask.Show();
        }

        private void Airplane_Click(object sender, RoutedEventArgs e)
        {
            ConnectionSettingsTask connectionSettingsTask = new ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = ConnectionSettingsType.AirplaneMode;
            connectionSettingsTask.Show();
        }

        private void Cellular_Click(object sender, RoutedEventArgs e)
        {
            ConnectionSettingsTask connectionSettingsTask = new ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = ConnectionSettingsType.Cellular;
            connectionSettingsTask.Show();
        }

        /// <summary>
        /// Replaces every character above 127 with a numeric HTML entity and keeps ASCII as it is;
        /// for example "aé" becomes "a&amp;#233;".
        /// </summary>
        public static string Unicode2HTML(string HTML, bool isHtml)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (char c in HTML)
            {
                // The test uses the UTF-16 code unit value, so 127 (DEL) is kept and 128 is the
                // first value that gets escaped.
                if (Convert.ToInt32(c) > 127)
                    sb.Append("&#" + Convert.ToInt32(c) + ";");
                else
                    sb.Append(c);
            }

            return sb.ToString();
        }

        private void Music_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the Marketplace hub on the music section; any exception is reported by the
                // generic message below.
                MarketplaceHubTask marketplaceHubTask = new MarketplaceHubTask();

                marketplaceHubTask.ContentType = MarketplaceContentType.Music;
                marketplaceHubTask.Show();
            }
            catch
            {
                MessageBox.Show("查找时出现问题，请联系开发商！");
            }

        }

        private void btn_tool_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MarketplaceHubTask marketplaceHubTask = new MarketplaceHubTask();
                // Same as Music_Click but opens the applications section of the hub.
                marketplaceHubTask.ContentType = MarketplaceContentType.Applications;
                marketplaceHubTask.Show();
            }
            catch
            {
                MessageBox.Show("查找时出现问题，请联系开发商！");
            }
        }
        #endregion
        #region EventHandler

        void DeviceStatus_PowerSourceChanged(object sender, EventArgs e)
        {
            // DeviceStatus events can arrive off the UI thread, so the text block update is queued
            // on the dispatcher.
            Dispatcher.BeginInvoke(() =>
            {
                powerSourceTextBlock.Text = DeviceStatus.PowerSource == Microsoft.Phone.Info.PowerSource.Battery ? "电池电源" : "外接电源";
            });
        }

        void DeviceStatus_KeyboardDeployedChanged(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(() =>
            {
                // Refreshes both keyboard fields from the same flag, matching what
                // CollectHardwareInfo wrote at start-up.
                isKeyboardDeployedTextBlock.Text = DeviceStatus.IsKeyboardDeployed ? "是" : "否";
                tbIsAvbKeyboard.Text = DeviceStatus.IsKeyboardDeployed ? "可用" : "不可用";
            });
        }
        #endregion

        #region MangoSetting button页面
        private void Button3_Click(object sender, EventArgs e)
        {
            // Navigation uses relative page URIs, so each target XAML file must exist at the
            // application root.
            NavigationService.Navigate(new Uri("/Aboutus.xaml",
          UriKind.Relative));

        }

        private void Button4_Click(object sender, EventArgs e)
        {

            NavigationService.Navigate(new Uri("/MangoSettings.xaml",
          UriKind.Relative));
        }
        #endregion
        #region 最右面几个
        private void MenuItem2_Click(object sender, EventArgs e)
        {


            NavigationService.Navigate(new Uri("/Contractus.xaml",
          UriKind.Relative));



        }
        #endregion

        #region 一排button简介 系统信息
        private void Mrak_Click(object sender, EventArgs e)
        {
            // Opens the Marketplace review page for this app.
            MarketplaceReviewTask marketplaceReviewTask = new MarketplaceReviewTask();
            marketplaceReviewTask.Show();

        }

        private void EMailShare_Click(object sender, EventArgs e)
        {
            // Same mail-setup confirmation as btn_SendEMail_Click, and Cancel skips sharing.
            MessageBoxResult result = MessageBox.Show("嘿，发邮件之前去看看你配置了邮箱没有！", "操作提示", MessageBoxButton.OKCancel);

            if (result == MessageBoxResult.OK)
            {

                EmailComposeTask emailComposeTask = new EmailComposeTask();
                emailComposeTask.Subject = "我的手机信息";
                // The body is built from the current text block contents, so it includes any power
                // or keyboard changes since start-up.
                emailComposeTask.Body = GetInfoBody();
                // Empty recipient fields leave the user to choose the addresses on the compose
                // screen.
                emailComposeTask.To = "";
                emailComposeTask.Cc = "";

                emailComposeTask.Show();

            }

        }

        /// <summary>
        /// Builds a plain-text report in three sections (hardware, system, network), one "label :
        /// value" line per field, ending each line with Environment.NewLine.
        /// </summary>
        public string GetInfoBody()
        {
            var stringBuilder = new StringBuilder();
            //硬件信息
            stringBuilder.Append("硬件信息 " + Environment.NewLine);

            // Values come from the UI text, not from fresh API calls, so a field whose collector
            // failed appears blank in the report.
            stringBuilder.Append("生产厂商 : " + deviceManufacturerTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("设备名称 : " + deviceNameTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("固件版本 : " + deviceFirmwareVersionTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("硬件版本 : " + deviceHardwareVersionTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("物理内存 : " + deviceTotalMemoryTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("当前内存使用 : " + appCurrentMemoryUsageTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("可分配最大内存 : " + appMemoryUsageLimitTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("高峰内存 : " + appPeakMemoryUsageTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("包含硬件键盘 : " + isKeyboardPresentTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("部署硬件键盘 : " + isKeyboardDeployedTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("物理键盘 : " + tbIsAvbKeyboard.Text + Environment.NewLine);
            stringBuilder.Append("当前供电类型 : " + powerSourceTextBlock.Text + Environment.NewLine);
            stringBuilder.Append("分辨率 : " + tbResolution.Text + Environment.NewLine);
            stringBuilder.Append("加速度计 : " + tbAcc.Text + Environment.NewLine);
            stringBuilder.Append("陀螺仪 : " + tbGyroscope.Text + Environment.NewLine);
            stringBuilder.Append("指南针 : " + tbCompass.Text + Environment.NewLine);
            //系统信息
            stringBuilder.Append("系统信息 " + Environment.NewLine);
            stringBuilder.Append("系统版本 : " + tbOSVersion.Text + Environment.NewLine);
            stringBuilder.Append("系统平台 : " + tbPlatform.Text + Environment.NewLine);
            stringBuilder.Append("持续运行时间 : " + tbTickCount.Text + Environment.NewLine);
            stringBuilder.Append("上次开机时间 : " + tbLastRunTime.Text + Environment.NewLine);
            stringBuilder.Append("当前使用语言 : " + tbcurrentLang.Text + Environment.NewLine);
            //网络信息
            stringBuilder.Append("网络信息 " + Environment.NewLine);
            stringBuilder.Append("运营商 : " + tbCellularMobileOperator.Text + Environment.NewLine);
            stringBuilder.Append("分组数据 : " + tbIsCellularDataEnabled.Text + Environment.NewLine);
            stringBuilder.Append("数据漫游 : " + tbIsCellularDataRoamingEnabled.Text + Environment.NewLine);
            stringBuilder.Append("手机网络 : " + tbIsNetworkAvailable.Text + Environment.NewLine);
            stringBuilder.Append("无线Wi-Fi : " + tbIsWiFiEnabled.Text + Environment.NewLine);
            stringBuilder.Append("网络接口 : " + tbNetworkType.Text + Environment.NewLine);

            return stringBuilder.ToString();
        }

        private void SMSShare_Click(object sender, EventArgs e)
        {
            SmsComposeTask smstask = new SmsComposeTask();

            // Sends the same report as the email share, but as the body of a text message.
            smstask.Body = GetInfoBody();
            smstask.Show();

        }

        private void pivMyPhone_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

        }









        #endregion

        private void ShareFriends_Click(object sender, EventArgs e)
        {

            SmsComposeTask smstask = new SmsComposeTask();

            // A fixed recommendation message; the user still chooses the recipient on the compose
            // screen.
            smstask.Body = "试试这款新应用:芒果管家，真的很不错，呵呵！";
            smstask.Show();

        }

        #region 判断是否退出

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // Asks only when there is no page to go back to, that is when the back key would leave
            // the app; otherwise normal back navigation runs.
            if (!this.NavigationService.CanGoBack)
            {
                // Setting Cancel keeps the app open when the user declines; any other result lets
                // the exit go ahead.
                if (QuitMessageBox.Show("提示", "确定退出吗?") == MessageBoxResult.Cancel)
                    e.Cancel = true;
            }
        }
        #endregion


       



        private void SMS_KeyDown(object sender, KeyEventArgs e)
        {
            // Replaces the SMS button background with an image brush loaded from a relative
            // resource path.
            ImageBrush imageBrush = new ImageBrush();
            imageBrush.ImageSource = new BitmapImage(new Uri("/images/sms.png", UriKind.Relative));
            SMS.Background = imageBrush;
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Resets the SMS button background to solid black before creating the tile.
            SMS.Background = new SolidColorBrush(Colors.Black);
            // The front and back of the tile use the same background image, and a null BackContent
            // leaves no text on the back.
            StandardTileData newTileData = new StandardTileData()
            {
              BackBackgroundImage = new Uri("/Background.png", UriKind.Relative),
              BackgroundImage = new Uri("/Background.png", UriKind.Relative),
              Title = "芒果管理",
              BackTitle = "Click",
              BackContent = null,
            };


            try
            {
                // Pins a secondary tile that opens this page; any exception from creation is
                // caught and ignored, so nothing is shown to the user.
                ShellTile.Create(new Uri("/MainPage.xaml", UriKind.Relative), newTileData);
            }
            catch (Exception)
            {
            }
        }

     

       
    }
}
