/*
 * Drives the first-use guide through the shared World helpers. Each test starts the launcher with
 * the guide enabled, sends host commands for network, device and button events, and checks which
 * guide step object is active. The tests check that finishing, timing out or skipping the guide
 * hides it and writes the guide keys to PlayerPrefs. They also check that a message queued while
 * the guide was open shows once it closes.
 */
using UnityEngine;
using Xunit;
using static Tests.World;

namespace Tests
{
    /// <summary>The first-use guide.</summary>
    public class GuideJobTests
    {
        /// <summary>
        /// A step counts as reached when the object Guide + "StepN" is active in the hierarchy; for
        /// example, Step(3) checks UIRoot/UserGuide/Step3.
        /// </summary>
        static bool Step(int i) => Shown(Guide + "Step" + i);

        static void Press(string button)
        {
            // Sends a press and a release of the same button on the left controller, then on the
            // right, so both hands report it.
            Run("device LeftController press " + button, "device LeftController release " + button, "device RightController press " + button, "device RightController release " + button);
        }

        [Fact]
        public void GuideRunsItsStepsStoresKeysAndSendsQueuedEvents()
        {
            Start(guide: true);
            Assert.True(Step(0));
            Assert.False(Shown("UIRoot/MessageBox"));
            // The poor-network event sent during the guide is expected to show its box only after
            // the guide has ended, as the last assertion checks.
            Run("android PoorNetworkStatus", "device Hmd connect", "wait 0.1");
            Assert.True(Step(1));
            // After about two seconds on step 1 with no controller press, the need-controller hint
            // is expected.
            Run("wait 2.1");
            Assert.True(Shown(Guide + "Step1/Text_NeedController"));
            Press("Trigger");
            Assert.True(Step(2));
            Press("DoubleClickSystem");
            Assert.True(Step(3));
            Click(Guide + "Step3/Btn_Next");
            Run("wait 0.1");
            Assert.True(Step(4));
            Press("DoubleClickMenu");
            Assert.True(Step(5));
            // Moving the base station pose is what moves step 5 on to step 6.
            Run("device BaseStation pose 0 0.1 0");
            Assert.True(Step(6));
            Click(Guide + "Step6/Btn_Next");
            // Leaving the last step closes the whole guide and stores both guide keys.
            Assert.False(Shown("UIRoot/UserGuide"));
            Assert.True(PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITH_NOLO"));
            Assert.True(PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITHOUT_NOLO"));
            Assert.True(Shown(Boxes + "PoorNetworkBox/BG"));
        }

        [Fact]
        public void GuideTimesOutWithoutControllerAndIsSkippedLater()
        {
            Start(guide: true);
            // Without a controller, the guide is expected to close after about ten seconds and
            // store "TRUE" under the without-controller key.
            Run("android PoorNetworkStatus", "wait 10.5");
            Assert.False(Shown("UIRoot/UserGuide"));
            Assert.Equal("TRUE", PlayerPrefs.GetString("GALVAFEN_USER_GUIDE_WITHOUT_NOLO"));
            Assert.True(Shown(Boxes + "PoorNetworkBox/BG"));

            // World.Start clears PlayerPrefs and, with guide set, stores no key, so here the guide
            // stays hidden because of the channel value alone.
            Start(n => n.qudao = "NOLO_X1", guide: true);
            Assert.False(Shown("UIRoot/UserGuide"));
            Assert.True(Shown("UIRoot/Left"));
        }

        [Fact]
        public void VideoChannelPlaysTheIntroUntilItEnds()
        {
            // Under this channel the guide opens on step 7, which plays an intro video, and moves
            // to step 0 once about five seconds have passed.
            Start(n => n.qudao = "PICO", guide: true);
            Assert.True(Step(7));
            Assert.True(Node(Guide + "Step7/Video").GetComponent<RenderHeads.Media.AVProVideo.MediaPlayer>().isPlaying);
            Run("wait 5.1");
            Assert.True(Step(0));
        }

        [Fact]
        public void SkipFlowAsksThenEndsTheGuide()
        {
            Start(guide: true);
            Run("android PoorNetworkStatus");
            // The skip button first opens a confirmation window; Continue closes only that window
            // and leaves the guide open.
            Click(Guide + "Btn_SkipGuide");
            Assert.True(Shown(Guide + "SkipWindow"));
            Click(Guide + "SkipWindow/Btn_Continue");
            Assert.False(Shown(Guide + "SkipWindow"));
            Click(Guide + "Btn_SkipGuide");
            // Confirming the skip ends the guide the same way finishing does: the guide key is
            // stored and the queued poor-network box appears.
            Click(Guide + "SkipWindow/Btn_Skip");
            Assert.False(Shown("UIRoot/UserGuide"));
            Assert.True(PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITH_NOLO"));
            Assert.True(Shown(Boxes + "PoorNetworkBox/BG"));
        }
    }
}
