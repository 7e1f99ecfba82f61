/*
 * Keeps this object across scene loads and, on each Space press, advances index through strs,
 * wrapping from the last entry back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestUI : MonoBehaviour
{
    private PcManager pcManager;
    public Text text;
    private int index;
    private string[] strs = new string[] {"Connected to:ssssss", "Test UI:sd asdasdasd", "测试UI,哈哈哈哈哈哈哈", "测试UI, 哈哈哈哈哈哈哈"};

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            index++;
            index = index % strs.Length;
        }
    }
}
