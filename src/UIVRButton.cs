/*
 * Swaps a button's sprite and child text color when the pointer enters or leaves, then passes the
 * object on to optional subscribers. Awake caches the required Button, and Start calls Bind, which
 * registers OnEnter and OnExit with EventTriggerListener on that button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 该类为给VRUI扩展进入与离开按钮时的贴图和文字切换类
/// 拖放到带有Image组件和Button组件的gameobject上就可以了
/// </summary>
[RequireComponent(typeof(Button))]//为了确保脚本组件上面有Button属性
public class UIVRButton : MonoBehaviour
{

    #region  Defines

    //该组件所拖放的Button组件
    private Button _button;

    //普通颜色
    public Color32 _norColor;
    //Hover时的颜色
    public Color32 _hovColor;
    //普通贴图
    public Sprite _nor;
    //hover时的贴图 
    public Sprite _hov;

    #endregion

    #region - 消息事件 -
    /// <summary>
    /// Raised after the hover or normal look is applied, so subscribers see the updated visuals;
    /// the null checks skip raising when nobody has subscribed.
    /// </summary>
    public event Action<GameObject> enterAction;
    public event Action<GameObject> exitAction;

    #endregion

    public MessageBoxManager _message;
    private void Awake()
    {
        _button = GetComponent<Button>();
    }

    private void Start()
    {
        Bind();//绑定
    }
    public void Bind()
    {
        EventTriggerListener.Get(this._button.transform).onEnter = this.OnEnter;
        EventTriggerListener.Get(this._button.transform).onExit = this.OnExit;

    }

    private void OnEnter(GameObject go)
    {
        go.GetComponent<Image>().sprite = _hov;
        // GetComponentInChildren returns the first Text it finds, checking this object before its
        // children.
        go.GetComponentInChildren<Text>().color = _hovColor;

        if (enterAction != null)
        {
            enterAction(go);
        }

    }
    private void OnExit(GameObject go)
    {
        go.GetComponent<Image>().sprite = _nor;
        go.GetComponentInChildren<Text>().color = _norColor;

        if (exitAction != null)
        {
            exitAction(go);
        }
    }
}
