/*
 * Sends native-side messages through host "android" and "native" commands and checks the message
 * boxes, toast and state they change. Expected box text comes from LanguageManager lookups, so the
 * assertions use the same tables the launcher reads. Other tests check hover colours and sprites
 * on box buttons, the channel-dependent firmware prompt text, and a version check that only shows
 * its box on 600-frame boundaries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Tests.World;

namespace Tests
{
    /// <summary>The native side's messages and the message boxes.</summary>
    public class MessageJobTests
    {
        [Fact]
        public void NativeMessagesShowBoxesAndToast()
        {
            Start();
            // After these four messages, all three boxes are expected to be open together, while
            // the toast must be gone after 2.5 more seconds.
            Run("android PowerLowUnityEvent", "android PcShouldUpdate", "android PoorNetworkStatus", "android HardWareUpdating");
            Assert.True(Shown(Boxes + "LowPowerBox/BG"));
            Assert.True(Shown(Boxes + "PcShouldUpdateBox/BG"));
            Assert.Equal(LanguageManager.Instance.LanguageSetUIText("PcShouldUpdatePanel_content"), Text(Boxes + "PcShouldUpdateBox/BG/Content"));
            Assert.True(Shown(Boxes + "PoorNetworkBox/BG"));
            Assert.True(Shown(Boxes + "Toast"));
            Run("wait 2.5");
            Assert.False(Shown(Boxes + "Toast"));

            // The native fields are set before the network-change message, so after the short wait
            // the PC panel shows the new SSID.
            Run("native wifiSsid Office", "native wifiFrequency 2.4G", "android NetWorkChange", "wait 0.1");
            Assert.Equal("Office", Text(Pcs + "WifiName"));
            // These messages are checked through global state: the cloud speed-up flag is on and
            // the session is marked ended.
            Run("android CloudSpeedupDoing", "android onAndroidFireWallMsg|blocked", "android UserExitUnityEvent");
            Assert.True(GlobalManager.isCloudSpeedUp);
            Assert.True(SvrManager.Instance.sessionEnded);
            // A hot-fix patch message switches the active scene to "upgrade", after which a TestUI
            // object is expected to exist.
            Run("android HotFixPatchReceived");
            Assert.Equal("upgrade", SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("TestUI"));
        }

        [Fact]
        public void BoxButtonsHoverAndHideTheirBox()
        {
            // This channel gets the phone wording on the firmware prompts, which is checked at the
            // end.
            Start(n => n.qudao = "Gear");
            Run("android PowerLowUnityEvent", "point " + Boxes + "LowPowerBox/BG/Btn_Knows");
            // Hovering the button turns its text away from white, and pointing at nothing restores
            // white.
            Assert.NotEqual(Color.white, Colour(Boxes + "LowPowerBox/BG/Btn_Knows/Text"));
            Run("point");
            Assert.Equal(Color.white, Colour(Boxes + "LowPowerBox/BG/Btn_Knows/Text"));
            // Clicking the button hides the box, and a repeated low-power message shows it again.
            Click(Boxes + "LowPowerBox/BG/Btn_Knows");
            Assert.False(Shown(Boxes + "LowPowerBox/BG"));
            Run("android PowerLowUnityEvent");
            Assert.True(Shown(Boxes + "LowPowerBox/BG"));

            Run("android PcShouldUpdate", "point " + Boxes + "PcShouldUpdateBox/BG/Btn_Confirm");
            // The confirm button swaps to the btn_hov sprite on hover and must be back on btn_nor
            // after the click hides its box.
            Assert.Equal("btn_hov", Sprite(Boxes + "PcShouldUpdateBox/BG/Btn_Confirm"));
            Click(Boxes + "PcShouldUpdateBox/BG/Btn_Confirm");
            Assert.False(Shown(Boxes + "PcShouldUpdateBox/BG"));
            Assert.Equal("btn_nor", Sprite(Boxes + "PcShouldUpdateBox/BG/Btn_Confirm"));

            var messages = LanguageManager.Instance;
            Assert.Equal(messages.LanguageSetUIText("firmware_lowpower_prompt_message_phone"), Text(Boxes + "FirmwareLowPowerBox/BG/Content"));
            Assert.Equal(messages.LanguageSetUIText("firmware_prompt_message_phone"), Text(Boxes + "FirmwarePromptBox/BG/Content"));
        }

        [Fact]
        public void FirmwarePromptsGiveHeadsetTextOnOtherChannels()
        {
            Start();
            // With the default channel, the firmware prompt uses the headset wording.
            Assert.Equal(LanguageManager.Instance.LanguageSetUIText("firmware_prompt_message_headset"), Text(Boxes + "FirmwarePromptBox/BG/Content"));
        }

        [Fact]
        public void VersionMismatchShowsEvery600Frames()
        {
            Start();
            // The left controller reports 2.5 against 2.4 on the right; setting the right one to
            // 2.5 later clears the box, and setting it back to 2.4 brings the box back.
            Run("device Hmd version 2.4", "device LeftController version 2.5", "device RightController version 2.4", "device BaseStation version 3.2");
            // Runs just enough frames to reach the next multiple of 600; for example, at frame 250
            // it runs 350, so the next check falls inside this run.
            EngineHost.RunFrames(600 - Time.frameCount % 600);
            Assert.True(Shown(Boxes + "VersionCheckBox/BG"));
            Click(Boxes + "VersionCheckBox/BG/Btn_Knows");
            Assert.False(Shown(Boxes + "VersionCheckBox/BG"));

            Run("device RightController version 2.5");
            // Any 600 consecutive frames include one frame count divisible by 600, so each of
            // these runs crosses one check.
            EngineHost.RunFrames(600);
            Assert.False(Shown(Boxes + "VersionCheckBox/BG"));
            Run("device RightController version 2.4");
            EngineHost.RunFrames(600);
            Assert.True(Shown(Boxes + "VersionCheckBox/BG"));
        }
    }
}
