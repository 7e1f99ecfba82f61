/*
 * Checks the bridge singleton against World's scripted native side: the lambda given to Start sets
 * that side's answers or makes its calls fail, and Native shows what the bridge sent. One test
 * follows answers and commands through a working bridge, the other the fallback each query gives
 * when calls fail.
 */
using Xunit;
using static Tests.World;

namespace Tests
{
    /// <summary>The bridge to the native side, its answers and its fallbacks.</summary>
    public class BridgeTests
    {
        /// <summary>
        /// Fetched anew on every use, so each assertion goes through whatever instance GetInstance
        /// returns after Start.
        /// </summary>
        static VALREVIOAndroidMethodManager Bridge => VALREVIOAndroidMethodManager.GetInstance();

        [Fact]
        public void CallsReachTheNativeSideAndReturnItsAnswers()
        {
            Start(n => { n.qudao = "PICO"; n.phonePower = 42; n.mainHand = 1; n.updatePercent = 70; n.finalResult = true; n.test2 = "t2"; });
            Assert.Equal("PICO", Bridge.UnityQueryQudao());
            Assert.Equal(42, Bridge.unityGetPhonePower());
            Assert.Equal(MainCtrlSetting.Right, Bridge.GetMainController());
            Assert.Equal(70, Bridge.unityGetUpdatePercent(1));
            Assert.True(Bridge.unityGetFinalResult());
            Assert.Equal("t2", Bridge.UnityTest2());
            Bridge.UpdateMainController(MainCtrlSetting.Left);
            Bridge.StartPCGame("game1", "http://pc/game1");
            Bridge.EndPCGame("game1");
            Bridge.RequestSetHmdTrackingCenter("{}");
            Bridge.unityEnterNetUtils();
            // The native mainHand of 1 read back as Right above; setting Left writes 0.
            Assert.Equal(0, Native.mainHand);
            Assert.Equal("game1", Native.startedGame);
            Assert.Equal("game1", Native.stoppedGame);
            Assert.Equal("{}", Native.trackingCenter);
            Assert.Contains("unityEnterNetUtils(1)", Native.requests);
        }

        [Fact]
        public void FailingNativeCallsGiveTheDocumentedFallbacks()
        {
            Start(n => n.fail = true);
            // With every native call failing, the fallbacks differ: some strings come back as the
            // text "null", others as a real null, the language as "zh", the controller as -1,
            // power as 0 and results as false.
            Assert.Equal("null", Bridge.UnityGetConnectWifiSsid());
            Assert.Equal("null", Bridge.UnityGetGameList());
            Assert.Null(Bridge.UnityGetQudao());
            Assert.Null(Bridge.UnityGetCardboardHmdList());
            Assert.Equal("zh", Bridge.UnityGetDisplayLanguage());
            Assert.Equal(-1, (int)Bridge.GetMainController());
            Assert.Equal(0, Bridge.unityGetPhonePower());
            Assert.False(Bridge.unityGetUpdateResult(1));
            Bridge.RequestConnectPC("192.0.2.10", 10001, "Desk");
            // A failed connect request leaves no PC address recorded on the native side.
            Assert.Null(Native.connectedPcIp);

            // A bridge whose init failed has no native object; its calls still fall back.
            var unready = (VALREVIOAndroidMethodManager)System.Activator.CreateInstance(typeof(VALREVIOAndroidMethodManager), true);
            // Without a native object the controller still reads -1, and setting it does not
            // throw.
            Assert.Equal(-1, (int)unready.GetMainController());
            unready.UpdateMainController(MainCtrlSetting.Left);
        }
    }
}
