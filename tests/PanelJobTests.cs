using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Tests.World;

namespace Tests
{
    /// <summary>The cardboard headset choice, the right panels and the loading page.</summary>
    public class PanelJobTests
    {
        /// <summary>
        /// The picker box's path under the message box root.
        /// </summary>
        const string Select = Boxes + "CardboardSelectBox/BG";
        /// <summary>
        /// The button that reopens the picker; it is expected to show only under cardboard
        /// channels.
        /// </summary>
        const string Change = "UIRoot/Right/RightBottom/Btn_ChangeCardboard";

        [Fact]
        public void CardboardChoiceIsSentStoredAndHighlighted()
        {
            Start(n =>
            {
                n.qudao = "NOLOCARDBOARD";
                // Two entries are listed; the first entry's cname is what the first row shows and
                // what is sent when that row is clicked.
                n.cardboardHmdList = "{\"fovInfos\":[{\"cname\":\"纸盒一\",\"ename\":\"Box One\"},{\"cname\":\"纸盒二\",\"ename\":\"Box Two\"}]}";
            });
            Assert.False(Shown(Select));
            // The picker appears only after the headset connects and about two seconds pass.
            Run("device Hmd connect", "wait 2.1");
            Assert.True(Shown(Select));
            var row = Select + "/List/CardboardRow(Clone)";
            Assert.Equal("纸盒一", Text(row + "/Button/Text"));
            // After two more seconds, the list is expected to hold exactly two children, one per
            // entry.
            Run("wait 2.1");
            Assert.Equal(2, Node(Select + "/List").transform.childCount);

            Click(row + "/Button");
            // The clicked row's entry reaches the native side as its JSON object, in the same
            // field order as the input list.
            Assert.Equal("{\"cname\":\"纸盒一\",\"ename\":\"Box One\"}", Native.trackingCenter);
            Assert.False(Shown(Select));
            Assert.True(PlayerPrefs.HasKey("SetCardboard"));
            // With the choice stored under SetCardboard, the picker must not come back after the
            // delay.
            Run("wait 2.1");
            Assert.False(Shown(Select));

            Click(Change);
            Assert.True(Shown(Select));
            // On reopening, the stored choice's row uses row_hov and the other row uses row_nor.
            var rows = Node(Select + "/List").GetComponentsInChildren<CardboardPrefab>();
            Assert.Equal("row_hov", rows[0].transform.Find("Button").GetComponent<UnityEngine.UI.Image>().sprite.name);
            Assert.Equal("row_nor", rows[1].transform.Find("Button").GetComponent<UnityEngine.UI.Image>().sprite.name);
        }

        [Fact]
        public void RightPanelsFollowLanguageAndChannel()
        {
            Start();
            Assert.True(Shown("UIRoot/Right/RightBottom/QQ"));
            Assert.False(Shown("UIRoot/Right/RightBottom/Email"));
            Assert.False(Shown(Change));

            // With English and a cardboard channel, Email is shown in place of the other contact
            // node, the English logo loads and the change button shows.
            Start(n => { n.displayLanguage = "en"; n.qudao = "NOLOCARDBOARD"; });
            Assert.False(Shown("UIRoot/Right/RightBottom/QQ"));
            Assert.True(Shown("UIRoot/Right/RightBottom/Email"));
            Assert.Equal("logo_en", Sprite("UIRoot/Right/RightTop/Logo"));
            Run("point " + Change + "/Text");
            // The hover colour is orange, RGB (1, 0.55, 0), and it returns to white when nothing
            // is pointed at.
            Assert.Equal(new Color(1f, 0.55f, 0f), Colour(Change + "/Text"));
            Run("point");
            Assert.Equal(Color.white, Colour(Change + "/Text"));
        }

        [Fact]
        public void EachChannelIsReadUnderOneSpelling()
        {
            // This longer channel value still shows the change button and gets the phone wording.
            Start(n => n.qudao = "NOLOCARDBOARDTELECOM");
            Assert.True(Shown(Change));
            Assert.Equal(LanguageManager.Instance.LanguageSetUIText("firmware_lowpower_prompt_message_phone"), Text(Boxes + "FirmwareLowPowerBox/BG/Content"));

            Start(n => n.qudao = "NOLO_X1");
            // activeSelf reads the button's own flag, which does not depend on whether its menu is
            // open.
            Assert.False(Node(Bottom + "Btn_Menu/MenuBg/Btn_UserGuide").activeSelf);
        }

        [Fact]
        public void BannerDownloadsWhenTheServerSays0520()
        {
            // Binding to port 0 lets the OS pick a free port, which is read back and then released
            // for the server to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Goes four levels up from the test binary's folder to reach the stubs/banner
            // directory that the server serves.
            var banner = Path.Combine(System.AppContext.BaseDirectory, "../../../../stubs/banner");
            using var server = Process.Start(new ProcessStartInfo("python3", $"-m http.server --bind 127.0.0.1 {port} --directory {banner}") { RedirectStandardError = true, RedirectStandardOutput = true });
            try
            {
                // Requests to the banner host are redirected to the local server's address and
                // port.
                WWW.HostMap["img.vendor.example"] = "127.0.0.1:" + port;
                // Waits up to 100 × 50 ms, about five seconds, for the server to accept
                // connections before starting the launcher.
                for (int i = 0; i < 100 && !Listening(port); i++)
                {
                    System.Threading.Thread.Sleep(50);
                }
                Start();
                // Polls up to 100 times, sleeping 50 ms and running 0.1 s of frames each time,
                // until the banner image has a sprite.
                for (int i = 0; i < 100 && Sprite("UIRoot/Right/RightTop/Banner") == null; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Run("wait 0.1");
                }
                // The served image is expected to be 8 pixels wide, and the download is also
                // written to a rightTop file in persistentDataPath.
                Assert.Equal(8, Node("UIRoot/Right/RightTop/Banner").GetComponent<UnityEngine.UI.Image>().sprite.texture.width);
                Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "rightTop")));
            }
            finally
            {
                // The server is killed even when an assertion fails.
                server.Kill();
            }
        }

        /// <summary>
        /// A port counts as listening when a TCP connect succeeds; a refused connection surfaces as
        /// SocketException and gives false.
        /// </summary>
        static bool Listening(int port)
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void LoadingPageActivatesTheLauncherInTheBackground()
        {
            Start();
            // Resets the engine after the normal start, so Host.Start runs again from a blank
            // engine and begins at the loading scene.
            EngineHost.Reset();
            Example.Host.Start();
            // At one second the loading scene is still active and UIRoot does not exist yet; by
            // 2.5 seconds demoScene_2 has loaded with UIRoot.
            EngineHost.RunSeconds(1f);
            Assert.Equal("loading", SceneManager.GetActiveScene().name);
            Assert.Null(GameObject.Find("UIRoot"));
            EngineHost.RunSeconds(1.5f);
            Assert.Equal("demoScene_2", SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("UIRoot"));
        }
    }
}
