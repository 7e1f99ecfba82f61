/*
 * Gives a button hover feedback: its Image turns opaque white on pointer enter and fully
 * transparent on exit. Start hides the whole object unless UnityQueryQudao returns one of the two
 * listed values.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardboardChangeButton : MonoBehaviour
{
    private void Start()
    {
        EventTriggerListener.Get(gameObject).onEnter = OnPcEnter;
        EventTriggerListener.Get(gameObject).onExit = OnPcExit;
        if (VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() != "NOLOCARDBOARD" && VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() != "NOLOCARDBOARDTELECOM")
        {
            transform.gameObject.SetActive(false);
        }
    }

    public void OnPcEnter(GameObject obj)
    {
        obj.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }
    public void OnPcExit(GameObject obj)
    {
        obj.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0);
    }
}
