using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The engine stand-in's rules that the jobs rest on.</summary>
    public class EngineRuleTests
    {
        /// <summary>
        /// Appends each callback's name, and a dot per Update, to a static log shared across tests;
        /// Start launches a coroutine that waits 0.05 s, then yields to a nested one.
        /// </summary>
        class Probe : MonoBehaviour
        {
            public static string log = "";
            void Awake() { log += "Awake "; }
            void OnEnable() { log += "OnEnable "; }
            void Start() { log += "Start "; StartCoroutine(Wait()); }
            void Update() { log += "."; }
            void OnDisable() { log += "OnDisable "; }
            void OnDestroy() { log += "OnDestroy"; }

            IEnumerator Wait()
            {
                yield return new WaitForSeconds(0.05f);
                log += "waited ";
                yield return Nested();
            }

            IEnumerator Nested()
            {
                yield return null;
                log += "nested ";
            }
        }

        [Fact]
        public void LifecycleRunsInOrderAndCoroutinesWait()
        {
            EngineHost.Reset();
            Probe.log = "";
            var parent = new GameObject("Parent");
            parent.SetActive(false);
            var child = new GameObject("Child");
            child.transform.SetParent(parent.transform);
            var probe = child.AddComponent<Probe>();
            // Adding the component under an inactive parent runs no callback yet.
            Assert.Equal("", Probe.log);
            parent.SetActive(true);
            // Activating the parent runs Awake and OnEnable at once, before any frame.
            Assert.Equal("Awake OnEnable ", Probe.log);
            EngineHost.RunFrames(3);
            // Start runs in the first frame ahead of that frame's Update, then one dot per frame.
            Assert.Equal("Awake OnEnable Start ...", Probe.log);
            EngineHost.RunFrames(2);
            // The wait ends in the fourth frame after its Update; the nested yield null costs one
            // more frame, so nested follows the fifth dot.
            Assert.Equal("Awake OnEnable Start ....waited .nested ", Probe.log);
            parent.SetActive(false);
            Object.Destroy(parent);
            EngineHost.Frame();
            Assert.EndsWith("OnDisable OnDestroy", Probe.log);
            // A destroyed component compares equal to null.
            Assert.True(probe == null);
        }

        [Fact]
        public void CoroutinesStopWhenTheirObjectIsHidden()
        {
            EngineHost.Reset();
            Probe.log = "";
            var probe = new GameObject("Probe").AddComponent<Probe>();
            EngineHost.Frame();
            probe.gameObject.SetActive(false);
            probe.gameObject.SetActive(true);
            // Hiding the object stopped the waiting coroutine, and showing it again does not
            // resume it.
            EngineHost.RunFrames(10);
            Assert.DoesNotContain("waited", Probe.log);
        }

        [Fact]
        public void GetComponentInChildrenSkipsInactiveDescendants()
        {
            EngineHost.Reset();
            var button = new GameObject("Button");
            new GameObject("Label").AddComponent<Text>().transform.SetParent(button.transform);
            Assert.NotNull(button.GetComponentInChildren<Text>());
            button.SetActive(false);
            // An inactive button hides its active child's Text, yet a component on the inactive
            // button itself is still found.
            Assert.Null(button.GetComponentInChildren<Text>());
            button.AddComponent<Image>();
            Assert.NotNull(button.GetComponentInChildren<Image>());
        }

        [Fact]
        public void JsonUtilityReadsNullAsNull()
        {
            Assert.Null(JsonUtility.FromJson<PCInfos>("null"));
            Assert.Equal("192.0.2.1", JsonUtility.FromJson<PCInfos>("{\"pcInfoList\":[{\"ip\":\"192.0.2.1\"}]}").pcInfoList[0].ip);
        }
    }
}
