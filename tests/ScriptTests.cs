/*
 * Checks localisation and the small per-frame scripts: text cut to fit, language lookups, the FPS
 * readout, notice auto-scroll, sphere drag and gyro rotation, the glow animation and button hover
 * sprites. The last four tests skip Start and call helpers directly. They cover the button
 * listener extensions, the right-handed matrix to pose conversion, and the static event hub, where
 * a handler removes itself while an event is being sent.
 */
using GalvaFen.UI;
using UnityEngine;
using UnityEngine.UI;
using Valnodex.Internal;
using Xunit;
using static Tests.World;

namespace Tests
{
    /// <summary>Localised and fitted text, and the small scripts.</summary>
    public class ScriptTests
    {
        [Fact]
        public void TextIsLocalisedCutAndUnderlined()
        {
            Start(n => n.discoveredPcList = "{\"pcInfoList\":[{\"ip\":\"192.0.2.10\",\"name\":\"AVeryLongComputerNameThatWillNotFit\"}]}");
            // A name too long for the label is cut to its first 23 characters plus an ellipsis.
            Assert.Equal("AVeryLongComputerNameTh…", Text(Pcs + "PCMenu/PC0/PCName"));
            Assert.Equal(LanguageManager.Instance.LanguageSetUIText("left_buttom_quit"), Text(Bottom + "Btn_Quit/Text"));
            Assert.Equal("logo_cn", Sprite("UIRoot/Right/RightTop/Logo"));
            // The email underline is expected to be 22 underscores.
            Assert.Equal(new string('_', 22), Node("UIRoot/Right/RightBottom/Email/Line").GetComponent<Text>().text);
        }

        [Fact]
        public void LanguagePickAndUnknownKey()
        {
            Start(n => n.displayLanguage = "en");
            var language = LanguageManager.Instance;
            // In English the title reads "Not connected" and the user-guide label has font size
            // 13.
            Assert.Equal("Not connected", Text(Top + "Tex_Title"));
            Assert.Equal(13, Node(Bottom + "Btn_Menu/MenuBg/Btn_UserGuide/Text").GetComponent<Text>().fontSize);
            // An unknown key yields an empty string.
            Assert.Equal("", language.LanguageSetUIText("no_such_key"));
            string english = language.LanguageSetUIText("device_charging");
            // Switching the language on the shared instance changes the next lookup.
            language.language = Language.Chinese;
            Assert.NotEqual(english, language.LanguageSetUIText("device_charging"));
        }

        [Fact]
        public void SmallScriptsRunEachFrame()
        {
            Start();
            var scroll = Node("UIRoot/Right/RightTop/Notice").GetComponent<ScrollRect>();
            float before = scroll.verticalNormalizedPosition;
            Run("wait 1");
            // After one second of frames, the integer part of the FPS label is expected to read
            // 60.
            Assert.Equal("60", Text("UIRoot/Middle/BG/FPS").Split('.')[0]);
            // The notice list is expected to have scrolled down by 0.05 in one second, checked to
            // three decimals.
            Assert.Equal(before - 0.05f, scroll.verticalNormalizedPosition, 3);

            var sphere = Node("Sphere360/Sphere").transform;
            // Mouse X at −1 with the left button held must rotate the sphere away from identity.
            Input.SetAxis("Mouse X", -1f);
            Input.SetMouseButton(0, true);
            Run("wait 0.1");
            Assert.NotEqual(Quaternion.identity, sphere.localRotation);

            var ring = Object.FindObjectsOfType<GlowColorAnimation>()[0];
            // The glow colour must equal Lerp(colorA, colorB, PingPong(time × speed, 1)) at the
            // current time.
            Assert.Equal(Color.Lerp(ring.colorA, ring.colorB, Mathf.PingPong(Time.time * ring.speed, 1)), ring.glowMaterial.GetColor("_GlowColorMult"));

            // The first point comes before the exit box is shown; the box is then opened directly
            // and pointed at again to check its cancel button's hover sprite.
            Run("android PowerLowUnityEvent", "point " + Boxes + "ExitBox/BG/Btn_Cancel");
            MessageBoxManager.Instance.ShowMessageBox(MessageBoxManager.Instance.ExitLancherPanel);
            Run("point " + Boxes + "ExitBox/BG/Btn_Cancel");
            Assert.Equal("btn_hov", Sprite(Boxes + "ExitBox/BG/Btn_Cancel"));
            Run("point");
            Assert.Equal("btn_nor", Sprite(Boxes + "ExitBox/BG/Btn_Cancel"));
        }

        [Fact]
        public void SphereFollowsTheGyroWhereThereIsOne()
        {
            Start();
            var sphere = Node("Sphere360/Sphere").transform;
            // SphereDemo is destroyed and added again after the flag is set, so the new instance
            // begins with a gyroscope present.
            SystemInfo.supportsGyroscope = true;
            Object.Destroy(sphere.GetComponent<SphereDemo>());
            Run("wait 0.1");
            sphere.gameObject.AddComponent<SphereDemo>();
            // An attitude of (0.5, 0.5, 0.5, 0.5) is expected to give the sphere (0.5, 0.5, −0.5,
            // −0.5), with z and w negated, and to tilt its parent 90° about x.
            Input.gyro.attitude = new Quaternion(0.5f, 0.5f, 0.5f, 0.5f);
            Run("wait 0.1");
            Assert.True(Input.gyro.enabled);
            Assert.Equal(90f, sphere.parent.localRotation.eulerAngles.x, 3);
            Assert.Equal(new Quaternion(0.5f, 0.5f, -0.5f, -0.5f), sphere.localRotation);
        }

        [Fact]
        public void WidgetHandlerAddsAndRemovesListeners()
        {
            var button = new GameObject("Button").AddComponent<Button>();
            int clicks = 0;
            UnityEngine.Events.UnityAction count = () => clicks++;
            // Adding the same listener through the GameObject and through the Transform registers
            // it twice, so one Invoke counts 2.
            button.gameObject.AddButtonListener(count);
            button.transform.AddButtonListener(count);
            button.onClick.Invoke();
            // After Remove, and later after Clear, the invokes add nothing, so the total stays at
            // 2.
            button.gameObject.RemoveButtonListener(count);
            button.onClick.Invoke();
            button.transform.AddButtonListener(count);
            button.gameObject.ClearButtonListener();
            button.onClick.Invoke();
            Assert.Equal(2, clicks);
        }

        [Fact]
        public void RightHandedMatrixBecomesAnEnginePose()
        {
            var pose = new MutablePose3D();
            // TRS at (1, 2, 3) with a 30° yaw becomes position (1, 2, −3) and yaw 330°: z flips
            // and the turn goes the other way.
            pose.SetRightHanded(Matrix4x4.TRS(new Vector3(1, 2, 3), Quaternion.Euler(0, 30, 0), Vector3.one));
            Assert.Equal(new Vector3(1, 2, -3), pose.Position);
            Assert.Equal(330f, pose.Orientation.eulerAngles.y, 3);
            pose.SetPosition(Vector3.one);
            Assert.Equal(Vector3.one, pose.Position);
        }

        [Fact]
        public void EventHubSendsToListenersOnly()
        {
            int calls = 0;
            // first is declared before it is assigned, so its lambda can remove itself.
            VALREVIO_Events.Handler first = null;
            VALREVIO_Events.Handler second = args => calls += (int)args[0];
            first = args => { calls++; VALREVIO_Events.Remove(VALREVIO_Events.EventsType.TurnAround, first); };
            VALREVIO_Events.Listen(VALREVIO_Events.EventsType.TurnAround, first);
            VALREVIO_Events.Listen(VALREVIO_Events.EventsType.TurnAround, second);
            // The first send adds 1 + 10 and first removes itself, the second send adds 10 and the
            // third adds nothing, giving 21.
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.TurnAround, 10);
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.TurnAround, 10);
            VALREVIO_Events.Remove(VALREVIO_Events.EventsType.TurnAround, second);
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.TurnAround, 10);
            Assert.Equal(21, calls);
        }
    }
}
