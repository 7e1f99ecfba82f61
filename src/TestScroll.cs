using UnityEngine;
using UnityEngine.UI;

public class TestScroll : MonoBehaviour {

    ScrollRect rect;

	// Use this for initialization
	void Start () {
        rect = GetComponent<ScrollRect>();
	}
	
	// Update is called once per frame
	void Update () {
        ScrollValue();
	}

    void ScrollValue()
    {
        if (rect.verticalNormalizedPosition <= 0)
        {
            rect.verticalNormalizedPosition = 1;
        }
        // Drifts down 5% of the scroll range per second, a full pass about every 20 seconds, then
        // jumps back to the top.
        rect.verticalNormalizedPosition -= 0.05f * Time.deltaTime;
        
    }
}
