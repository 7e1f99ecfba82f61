/*
 * Tests the PC list, connecting, disconnecting and the game list against PivotEngine's native
 * values. Lists arrive as JSON strings, either set before Start or sent later with "native"
 * commands followed by "android" change messages. The native engine records connect and disconnect
 * calls in fields and a request log that the tests read back. Most checks follow a one-second wait
 * after the triggering click or message.
 */
using UnityEngine;
using Xunit;
using static Tests.World;

namespace Tests
{
    /// <summary>The PC list, connecting, disconnecting and the game list.</summary>
    public class PcJobTests
    {
        [Fact]
        public void PcListShowsTwoPerPageAndPages()
        {
            // Three PCs with two slots per page: the first page shows A and B, and the second
            // shows C alone.
            Start(n => n.discoveredPcList = "{\"pcInfoList\":[{\"ip\":\"192.0.2.10\",\"name\":\"A\"},{\"ip\":\"192.0.2.11\",\"name\":\"B\"},{\"ip\":\"192.0.2.12\",\"name\":\"C\"}]}");
            Assert.Equal("A", Text(Pcs + "PCMenu/PC0/PCName"));
            Assert.Equal("192.0.2.11", Text(Pcs + "PCMenu/PC1/PCIp"));
            // On the first page only next is shown; on the last page only up is shown.
            Assert.False(Shown(Pcs + "Pages/up"));
            Assert.True(Shown(Pcs + "Pages/next"));

            Click(Pcs + "Pages/next");
            Run("wait 1");
            Assert.Equal("C", Text(Pcs + "PCMenu/PC0/PCName"));
            Assert.False(Shown(Pcs + "PCMenu/PC1"));
            Assert.True(Shown(Pcs + "Pages/up"));
            Assert.False(Shown(Pcs + "Pages/next"));

            // Calls the page handler directly with "up" instead of clicking, returning to the
            // first page, where B is in slot 1.
            Node(Pcs).GetComponent<PcManager>().OnChangePage("up");
            Run("wait 1");
            Assert.Equal("B", Text(Pcs + "PCMenu/PC1/PCName"));
        }

        [Fact]
        public void EmptyOrFailedListShowsSearchingAndLabels()
        {
            Start();
            // With no PC list, the searching and no-controller hints are shown, and the device,
            // Wi-Fi and version labels come from the native engine's values.
            Assert.True(Shown(Pcs + "Searching"));
            Assert.True(Shown(Pcs + "NoController"));
            Assert.Equal("您的一体机：VR-Headset", Text(Pcs + "DeviceName"));
            Assert.Equal("HomeWifi", Text(Pcs + "WifiName"));
            Assert.Equal("1.0.0", Text(Pcs + "Version"));

            Run("native discoveredPcList " + TwoPcs, "android PcChange", "wait 1");
            Assert.False(Shown(Pcs + "Searching"));
            // A failed read on PcChange brings back the searching hint; fail is turned off again
            // afterwards so later reads succeed.
            Run("native fail true", "android PcChange", "wait 1", "native fail false");
            Assert.True(Shown(Pcs + "Searching"));
            Run("device Hmd connect");
            Assert.False(Shown(Pcs + "NoController"));
        }

        [Fact]
        public void HoverHighlightsAndClickConnects()
        {
            Start(n => n.discoveredPcList = TwoPcs);
            // Hover swaps PC1 to pc_bg_hov and turns its name text black.
            Run("point " + Pcs + "PCMenu/PC1");
            Assert.Equal("pc_bg_hov", Sprite(Pcs + "PCMenu/PC1"));
            Assert.Equal(Color.black, Colour(Pcs + "PCMenu/PC1/PCName"));
            // Key A down and up click the hovered PC; the native side records its IP, its name and
            // port 10001, and the view switches to the connected menu.
            Run("key A down", "key A up", "wait 1");
            Assert.Equal("192.0.2.11", Native.connectedPcIp);
            Assert.Equal("Lounge", Native.connectedPcName);
            Assert.Equal(10001, Native.connectedPcPort);
            Assert.True(Shown("UIRoot/Middle/BG/ConnectedMenu"));
            Assert.False(Shown(Pcs));

            // Only after ConnectIpSuccess does the top bar show the PC name with a suffix, its IP
            // and the disconnect button.
            Run("android ConnectIpSuccess");
            Assert.Equal("Lounge的PC", Text(Top + "Tex_Title"));
            Assert.Equal("192.0.2.11", Text(Top + "Img_ConnectStatus/Tex_IpValue"));
            Assert.True(Shown(Top + "Img_ConnectStatus/Btn_Disconnect"));
        }

        [Fact]
        public void DisconnectButtonReturnsToPcList()
        {
            Start(n => n.discoveredPcList = TwoPcs);
            Click(Pcs + "PCMenu/PC0");
            Run("wait 1", "android ConnectIpSuccess");
            // Disconnect clears the native IP, logs a request with the IP and port, hides the
            // connected menu and puts the top bar back to its no-IP text.
            Click(Top + "Img_ConnectStatus/Btn_Disconnect");
            Assert.Null(Native.connectedPcIp);
            Assert.Contains("requestDisConnectPc(192.0.2.10, 10001)", Native.requests);
            Assert.True(Shown(Pcs));
            Assert.False(Shown("UIRoot/Middle/BG/ConnectedMenu"));
            Assert.False(Shown(Top + "Img_ConnectStatus/Btn_Disconnect"));
            Assert.Equal("无ip地址", Text(Top + "Img_ConnectStatus/Tex_IpValue"));
            // After one second the list is shown again with Desk in slot 0.
            Run("wait 1");
            Assert.Equal("Desk", Text(Pcs + "PCMenu/PC0/PCName"));
        }

        [Fact]
        public void GameChangeRereadsTheGameList()
        {
            Start(n => n.discoveredPcList = TwoPcs);
            Click(Pcs + "PCMenu/PC0");
            // Two games fill slots 0 and 1, so Game2 is hidden.
            Run("wait 1", "native gameList {\"pcGameInfoList\":[{\"name\":\"Racing\"},{\"name\":\"Space\"}]}", "android GameChange");
            const string games = "UIRoot/Middle/BG/ConnectedMenu/Games/";
            Assert.Equal("Space", Text(games + "Game1/GameName"));
            Assert.False(Shown(games + "Game2"));

            // A failed read on GameChange leaves no games, so even slot 0 is hidden.
            Run("native fail true", "android GameChange", "native fail false");
            Assert.False(Shown(games + "Game0"));
        }
    }
}
