/*
 * Drives the app end to end through Emulator, checking the printed screen and what launchers
 * printed. Run swaps Console's input and output, so the answers string feeds, in order, every
 * prompt a tapped control raises. Device facts, ShellTile's tile list and Console are static, so
 * they are shared by all tests in the process.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Devices.Sensors;
using Microsoft.Phone;
using Microsoft.Phone.Info;
using Microsoft.Phone.Net.NetworkInformation;
using Xunit;

namespace MangoPhoneHelper.Tests
{
    // Each test starts the app and goes the user's way: lines in, the screen and what opened out.
    public class PhoneTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so these facts are set and the app restarted
        /// before each test; 512L &lt;&lt; 20 is 536870912 bytes, which the page is expected to
        /// show as 512MB.
        /// </summary>
        public PhoneTests()
        {
            DeviceStatus.DeviceManufacturer = "Nokia";
            DeviceStatus.DeviceTotalMemory = 512L << 20;
            DeviceStatus.IsKeyboardPresent = true;
            DeviceStatus.PowerSource = PowerSource.Battery;
            DeviceStatus.IsKeyboardDeployed = false;
            Gyroscope.IsSupported = true;
            DeviceNetworkInformation.CellularMobileOperator = "中国移动";
            Emulator.Start();
        }

        static string Run(string answers, params string[] lines)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(answers));
            foreach (var line in lines) Emulator.Do(line);
            // Output is read after all lines have run, so questions and launcher prints come ahead
            // of the final screen.
            return output + Emulator.Screen();
        }

        [Fact]
        public void StartShowsTheSplashThenTheDeviceFacts()
        {
            var screen = Emulator.Screen();
            // Screen lists open popups first, so the splash text leads until the splash closes.
            Assert.StartsWith("芒果管家\n", screen);
            foreach (var fact in new[] { "deviceManufacturerTextBlock: Nokia", "deviceTotalMemoryTextBlock: 512MB",
                "isKeyboardPresentTextBlock: 是", "tbIsAvbKeyboard: 不可用",
                "powerSourceTextBlock: 电池电源", "tbResolution: 480x800", "tbGyroscope: 支持",
                "tbPlatform: " + Environment.OSVersion.Platform, "tbCellularMobileOperator: 中国移动", "tbIsWiFiEnabled: 禁用" })
                Assert.Contains(fact, screen);
            // Polls up to 50 times at 100 ms, about five seconds, for the splash to go.
            for (var i = 0; i < 50 && Emulator.Screen().StartsWith("芒果管家"); i++) Thread.Sleep(100);
            Assert.StartsWith("deviceManufacturerTextBlock", Emulator.Screen());
        }

        [Fact]
        public void PowerAndKeyboardChangesUpdateThePage()
        {
            var screen = Run("", "power", "keyboard");
            Assert.Contains("powerSourceTextBlock: 外接电源", screen);
            Assert.Contains("isKeyboardDeployedTextBlock: 是", screen);
            Assert.Contains("tbIsAvbKeyboard: 可用", screen);
        }

        [Fact]
        public void UptimeAndUnicodeHelpers()
        {
            // 3661000 ms is 3661 s, that is 1 h 1 min 1 s; 59999 ms gives 59 s, so partial seconds
            // are dropped.
            Assert.Equal("1时1分1秒", MainPage.formatLongToTimeStr(3661000));
            Assert.Equal("0时0分59秒", MainPage.formatLongToTimeStr(59999));
            Assert.Equal("&#33426;a&#26524;", MainPage.Unicode2HTML("芒a果", true));
        }

        [Theory]
        [InlineData("短信", "", "SmsComposeTask Body=")]
        [InlineData("电话", "张三 13800000000\n", "PhoneCallTask PhoneNumber=13800000000 DisplayName=张三")]
        [InlineData("邮件", "ok\n", "EmailComposeTask To= Cc= Subject= Body=")]
        [InlineData("浏览器", "", "WebBrowserTask Uri=http://msdn.microsoft.com/")]
        [InlineData("WiFi", "", "ConnectionSettingsType=WiFi")]
        [InlineData("蓝牙", "", "ConnectionSettingsType=Bluetooth")]
        [InlineData("飞行模式", "", "ConnectionSettingsType=AirplaneMode")]
        [InlineData("手机网络", "", "ConnectionSettingsType=Cellular")]
        [InlineData("音乐", "", "ContentType=Music")]
        [InlineData("应用", "", "ContentType=Applications")]
        [InlineData("评价", "", "MarketplaceReviewTask")]
        [InlineData("推荐给好友", "", "SmsComposeTask Body=试试这款新应用")]
        public void ToolsOpenWhatTheyName(string tap, string answers, string opened) => Assert.Contains(opened, Run(answers, tap));

        /// <summary>
        /// An empty answer line is Cancel to MessageBox, and the chooser splits it into one part,
        /// which also cancels.
        /// </summary>
        [Theory]
        [InlineData("邮件")]
        [InlineData("邮件分享")]
        [InlineData("电话")]
        public void CancelledQuestionsOpenNothing(string tap) => Assert.DoesNotContain("[打开]", Run("\n", tap));

        [Fact]
        public void SharingSendsThePhoneFacts()
        {
            var mail = Run("ok\n", "邮件分享");
            var sms = Run("", "短信分享");
            Assert.Contains("Subject=我的手机信息 Body=硬件信息", mail);
            Assert.Contains("SmsComposeTask Body=硬件信息", sms);
            Assert.All(new[] { mail, sms }, shared => Assert.Contains("运营商 : 中国移动", shared));
        }

        [Fact]
        public void PinningTwiceMakesOneTileAndTurnsSmsBlack()
        {
            var screen = Run("", "固定到开始屏幕", "固定到开始屏幕");
            // Splitting on the tile line gives two parts only if it was printed once, because the
            // second pin hits ShellTile's refusal; #FF000000 is Colors.Black.
            Assert.Equal(2, screen.Split("[磁贴 /MainPage.xaml] StandardTileData Title=芒果管理").Length);
            Assert.Contains("SMS: 短信 [#FF000000]", screen);
        }

        [Fact]
        public void KeyOnSmsShowsItsPicture() => Assert.Contains("SMS: 短信 [/images/sms.png]", Run("", "KeyDown 短信"));

        [Theory]
        [InlineData("关于我们")]
        [InlineData("芒果设置")]
        [InlineData("联系我们")]
        public void AppBarPagesOpenAndBackReturns(string item)
        {
            // The leading newline lets EndsWith match when the item is the screen's only line.
            Assert.EndsWith("\n" + item + "\n> ", "\n" + Run("", item));
            Assert.Contains("SMS: 短信", Run("", "back"));
        }

        [Fact]
        public void BackOnMainPageAsksBeforeQuitting()
        {
            // An empty answer cancels the back press; ok leaves it uncancelled, and with an empty
            // back stack Emulator sets Quit.
            Assert.Contains("[提示] 确定退出吗? (ok/cancel)", Run("\n", "back"));
            Assert.False(Emulator.Quit);
            Run("ok\n", "back");
            Assert.True(Emulator.Quit);
        }
    }
}
