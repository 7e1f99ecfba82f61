/*
 * Starts loading "demoScene_2" in the background with activation held back, then a coroutine polls
 * the load progress, and after a two-second wait hides this object and lets the scene switch in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour
{
    private float target;
    private float progress;

    private AsyncOperation op;
    private void Start()
    {
        op = SceneManager.LoadSceneAsync("demoScene_2");
        op.allowSceneActivation = false;
        Debug.Log("开始LoadScene");
        StartCoroutine(processLoading());
    }
    IEnumerator processLoading()
    {
        while (true)
        {
            target = op.progress;
            // At 0.9 the coroutine stops without enabling activation, since Unity holds progress
            // there while activation is off.
            if (target >= 0.9f)
            {
                target = 1;
                yield break;
            }
            yield return new WaitForSeconds(2f);
            transform.gameObject.SetActive(false);
            op.allowSceneActivation = true;
        }
    }

}
