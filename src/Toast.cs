/*
 * Hides its own GameObject once hideTime seconds have passed since it was last enabled, and
 * re-enabling it restarts the countdown from zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
    public Text t;
    public float hideTime = 2.0f;
    private float tempTime;

    void OnEnable()
    {
        tempTime = 0.0f;
    }

    void Update()
    {
        if (tempTime < hideTime)
        {
            tempTime += Time.deltaTime;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
