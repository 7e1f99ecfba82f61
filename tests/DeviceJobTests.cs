/*
 * Drives the bottom-left device panel through World's script commands and reads back label texts,
 * sprites and shown states: one controller row before and after its device data arrives, how
 * battery codes choose text and icon, the bottom menu and its dialogs, and the hours-left labels.
 */
using UnityEngine;
using Xunit;
using static Tests.World;

namespace Tests
{
    /// <summary>The device status panel, the bottom-left menu and the device labels.</summary>
    public class DeviceJobTests
    {
        /// <summary>
        /// The left controller's row; its popup and labels sit under this path.
        /// </summary>
        const string Left = Bottom + "VALREVIO/NLeftHand/";

        [Fact]
        public void DeviceRowShowsNameBatteryFirmwareAndPopup()
        {
            Start();
            Assert.Equal("未连接", Text(Left + "Tex_Name"));
            Assert.Equal("NLeftHand_off", Sprite(Bottom + "VALREVIO/NLeftHand"));
            Run("point " + Bottom + "VALREVIO/NLeftHand");
            // While the controller is disconnected, pointing at its row opens no popup.
            Assert.False(Shown(Left + "NDeviceInfo"));

            // Once connected with power and version, pointing at the row opens the popup filled
            // with them.
            Run("device LeftController connect", "device LeftController power 60", "device LeftController version 2.5", "point", "point " + Bottom + "VALREVIO/NLeftHand");
            Assert.Equal("左手柄", Text(Left + "Tex_Name"));
            Assert.Equal(Color.white, Colour(Left + "Tex_Name"));
            Assert.Equal("NLeftHand_on", Sprite(Bottom + "VALREVIO/NLeftHand"));
            Assert.Equal("60%", Text(Left + "NDeviceInfo/Tex_PowerStatus"));
            // Power 60 shows as 60% and picks the ic-battery-3 icon.
            Assert.Equal("ic-battery-3", Sprite(Left + "Img_Power"));
            Assert.Equal("2.5", Text(Left + "NDeviceInfo/Tex_FirmwareVersion"));
            Assert.True(Shown(Left + "NDeviceInfo"));
            // A point with no path hides the popup again.
            Run("point");
            Assert.False(Shown(Left + "NDeviceInfo"));
        }

        /// <summary>
        /// Codes 243 and 8 show a localized charging or low-power text instead of a percentage, and
        /// 245 shows 100%; each picks its own icon, checked after 0.1 s.
        /// </summary>
        [Theory]
        [InlineData(243, "device_charging", "ic-battery-2")]
        [InlineData(245, null, "ic-battery-4")]
        [InlineData(8, "device_lowpower", "ic-battery-0")]
        public void BatteryCodesPickTextAndIcon(int code, string key, string icon)
        {
            Start();
            Run("device LeftController connect", "device LeftController power " + code, "wait 0.1");
            Assert.Equal(key == null ? "100%" : LanguageManager.Instance.LanguageSetUIText(key), Text(Left + "NDeviceInfo/Tex_PowerStatus"));
            Assert.Equal(icon, Sprite(Left + "Img_Power"));
            Run("device LeftController disconnect");
            // After disconnecting, the charge image is disabled whatever code came before.
            Assert.False(Node(Left + "Img_Power/Img_Charge").GetComponent<UnityEngine.UI.Image>().enabled);
        }

        [Fact]
        public void BottomMenuTogglesAndRunsItsEntries()
        {
            Start();
            Assert.False(Shown(Bottom + "Btn_Menu/MenuBg"));
            Assert.Equal(LanguageManager.Instance.LanguageSetUIText("left_buttom_menu_userguide"), Text(Bottom + "Btn_Menu/MenuBg/Btn_UserGuide/Text"));
            Click(Bottom + "Btn_Menu");
            Assert.True(Shown(Bottom + "Btn_Menu/MenuBg"));
            Click(Bottom + "Btn_Menu/MenuBg/Btn_FirmwareUpgrade");
            Assert.False(Shown(Bottom + "Btn_Menu/MenuBg"));
            Assert.True(Shown("UIRoot/Middle/BG/FirmwarePanel"));

            // With the phone at 30 power, the same menu entry shows the firmware low-power box.
            Run("native phonePower 30");
            Click(Bottom + "Btn_Menu");
            Click(Bottom + "Btn_Menu/MenuBg/Btn_FirmwareUpgrade");
            Assert.True(Shown(Boxes + "FirmwareLowPowerBox/BG"));

            Click(Bottom + "Btn_Quit");
            Assert.True(Shown(Boxes + "ExitBox/BG"));
            Click(Boxes + "ExitBox/BG/Btn_Cancel");
            Assert.False(Shown(Boxes + "ExitBox/BG"));

            Click(Bottom + "Btn_Menu");
            Click(Bottom + "Btn_Menu/MenuBg/Btn_UserGuide");
            Assert.True(Shown("UIRoot/UserGuide"));
            // The user guide is shown while the left panel is hidden.
            Assert.False(Shown("UIRoot/Left"));
        }

        [Fact]
        public void ConnectionLabelsShowHoursLeft()
        {
            Start();
            Run("device LeftController connect", "device BaseStation connect", "device LeftController power 60", "device LeftController version 2.5", "device BaseStation power 50", "device BaseStation version 3.5");
            EngineHost.RunFrames(120);
            const string labels = "UIRoot/Left/DeviceConnectStatus/";
            // Each label joins hours left and firmware version: power 60 gives 4.5 hours with 2.5,
            // the base station's power 50 gives 2 hours with 3.5, and the never-connected headset
            // shows the not-connected text.
            Assert.Equal("剩4.5小时2.5", Text(labels + "Btn_LeftCtr/Text"));
            Assert.Equal("剩2小时3.5", Text(labels + "Btn_BaseStation/Text"));
            Assert.Equal("未连接", Text(labels + "Btn_Hmd/Text"));
        }
    }
}
