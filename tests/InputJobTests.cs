/*
 * Checks the controller pointer as seen by the project's VR input module. Scene objects receive
 * pointer enter, exit and click events from host "point", key and device commands. A small handler
 * component records each event in a string log, so tests can assert the exact order. Other tests
 * check the menu button's back event, touchpad scrolling, and the laser pointer's cursor and line
 * following the hit and the controller pose.
 */
using Dordator.VRInputModule;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Tests.World;

namespace Tests
{
    /// <summary>The controller pointer, through the project's input module.</summary>
    public class InputJobTests
    {
        /// <summary>
        /// Appends one word per event to log, so an enter followed by an exit reads "enter exit ".
        /// </summary>
        class Target : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
        {
            public string log = "";
            public void OnPointerEnter(PointerEventData data) { log += "enter "; }
            public void OnPointerExit(PointerEventData data) { log += "exit "; }
            public void OnPointerClick(PointerEventData data) { log += "click "; }
        }

        /// <summary>
        /// Starts the launcher, then builds a Parent object that carries a Target and has a plain
        /// Child under it; pointing at Child checks that events reach the parent's handler.
        /// </summary>
        static Target Place()
        {
            Start();
            var parent = new GameObject("Parent").AddComponent<Target>();
            var child = new GameObject("Child");
            child.transform.SetParent(parent.transform);
            return parent;
        }

        [Fact]
        public void EnterAndExitReachTheHitAndItsParents()
        {
            var parent = Place();
            // Pointing at the same child twice must send enter only once, because the hovered
            // object has not changed.
            Run("point Parent/Child");
            Run("point Parent/Child");
            Assert.Equal("enter ", parent.log);
            // An empty point clears the hit, which sends exit to the parent.
            Run("point");
            Assert.Equal("enter exit ", parent.log);
        }

        [Fact]
        public void TriggerClicksOnlyWhenReleasedOverThePressedObject()
        {
            var parent = Place();
            new GameObject("Other");
            // Neither a press begun away from Parent nor a press moved off Parent before release
            // may produce a click.
            Run("device RightController press Trigger", "point Other", "device RightController release Trigger");
            Run("point Parent", "device RightController press Trigger", "point Other", "device RightController release Trigger");
            Assert.DoesNotContain("click", parent.log);
            // Key A down and up act as a trigger press and release; with both over Child, the
            // click reaches Parent.
            Run("point Parent/Child", "key A down", "key A up");
            Assert.EndsWith("click ", parent.log);
        }

        [Fact]
        public void TriggerHeldForSeveralFramesStillClicks()
        {
            Start();
            Click(Bottom + "Btn_Menu");
            // The trigger stays pressed through 0.1 s of frames before release, and the firmware
            // button's click must still open its panel.
            Run("point " + Bottom + "Btn_Menu/MenuBg/Btn_FirmwareUpgrade", "device RightController press Trigger", "wait 0.1", "device RightController release Trigger");
            Assert.True(Shown("UIRoot/Middle/BG/FirmwarePanel"));
        }

        [Fact]
        public void MenuButtonTouchpadAndLaserFollowTheController()
        {
            Start();
            bool back = false;
            // Takes the first ControllerInputModule found and records whether its back event fires
            // when the menu button is pressed and released.
            Object.FindObjectsOfType<ControllerInputModule>()[0].onBackClick.AddListener(() => back = true);
            Run("device RightController press Menu", "device RightController release Menu");
            Assert.True(back);

            var scroll = Node("UIRoot/Right/RightTop/Notice").GetComponent<ScrollRect>();
            scroll.verticalNormalizedPosition = 0.5f;
            // With the touchpad touched and its vertical axis at 0.5 while pointing at the notice
            // list, the list is expected to scroll above its starting position of 0.5.
            Run("point UIRoot/Right/RightTop/Notice", "device RightController touch on", "device RightController axis 0 0.5");
            Assert.True(scroll.verticalNormalizedPosition > 0.5f);

            var cursor = Node("EventCamera/LaserPointer/Cursor").transform;
            // The cursor's local z is expected to equal the 2 given after the path in this point
            // command.
            Run("device RightController connect", "point " + Pcs + "Searching 2");
            Assert.Equal(2f, cursor.localPosition.z);
            Run("point");
            // With nothing hit, the cursor falls back to POINTER_DEFAULT_DISTANCE, and the line's
            // end point, index 1, must match the cursor's world position.
            Assert.Equal(LaserPointer.POINTER_DEFAULT_DISTANCE, cursor.localPosition.z);
            Assert.Equal(cursor.position, Node("EventCamera/LaserPointer").GetComponent<LineRenderer>().GetPosition(1));
            // The line's start point, index 0, is expected to equal the controller pose just set.
            Run("device RightController pose 0 1.5 0.2");
            Assert.Equal(new Vector3(0, 1.5f, 0.2f), Node("EventCamera/LaserPointer").GetComponent<LineRenderer>().GetPosition(0));
        }
    }
}
