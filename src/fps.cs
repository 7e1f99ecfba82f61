/*
 * Shows frames per second in this object's Text, recomputed once more than updateInterval seconds
 * of real time have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class fps : MonoBehaviour
{

    public float updateInterval = 0.5f;

    private double lastInterval;
    private int frames = 0;
    private float fpss;


    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if(timeNow > lastInterval + updateInterval)
        {
            // For example, 31 frames over 0.52 s gives about 59.6; the text shows 0 until the
            // first interval ends.
            fpss = (float)(frames/(timeNow-lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }

        this.GetComponent<Text>().text = fpss.ToString();
    }
}
