/*
 * Runs the interactive user guide as a step machine: userGuideStep selects which StepN method
 * Update calls each frame, and UpdateUI then shows the matching stepUI entry and hides the others.
 * OnEnable resets all progress and picks the entry step: the intro video (7), the wait-for-NOLO
 * countdown (0) or the button check (1). Steps advance on controller input, base-station pose
 * changes, UI button callbacks and the NOLODeviceConnect and VedioFinshed events. Three things end
 * the guide: step 0 timing out, step 6 finishing or the skip confirmation. Each of them sets step
 * 8, sends EndUserGuide and flushes events queued through AddCacheEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;
/// <summary>
/// 用户指导管理器
/// 将所有的管理操作全部写在这里，避免有其他地方修改用户指导的内容，如果不使用此脚本请及时注释或者禁用此脚本
/// 引导UI的激活显示全部由此脚本进行管理
/// 接收到开启引导的事件，使用Event事件，激活相应的UI界面
/// </summary>
public class UserGuideManager : MonoBehaviour
{
    private float debugTimeWarp;

    /// <summary>
    /// 100 matches no case in Update, so nothing runs until OnEnable's reset picks a real step; 8
    /// is used the same way as the finished state.
    /// </summary>
    private int userGuideStep = 100;
    //第一步展示时间
    private float step0TextDisplayTime = 2f;
    //第二步等待时间
    private float step1TextDisplayTime = 10f;
    //用户指导引导UI
    public List<GameObject> stepUI;
    /*例如第一步到第二步 怎么通知下一步
     * step1中提供一个ClickStepZeroNext()方法，供Button点击调用
     * Button的点击跳转调用是放在整个场景的控制器中 （GameObject的ActiveSelf激活）
     * 例如_MiddleCanvas 显示的情况下 才能使用跳转，避免其他场景的冲突
    */

    /// <summary>
    /// 第一步 跳转按钮
    /// </summary>
    public Button step1Button;

    /// <summary>
    /// 第一步 等待时间文字
    /// </summary>
    public Text step1Text;

    /// <summary>
    /// 第一步 等待nolo连接时的文字
    /// </summary>
    public Text step1Welcome;

    /// <summary>
    /// 第一步 已连接需要串nolo的文字
    /// </summary>
    public Text step1NeedNolo;

    /// <summary>
    /// 是否连接nolo串流器
    /// </summary>
    public bool isNoloConnect;

    /// <summary>
    /// 是否点击第一步跳转按钮
    /// </summary>
    public bool isClickStepZeroNext;

    /// <summary>
    /// 引导视频播放器
    /// </summary>
    public MediaPlayer mp;

    /// <summary>
    /// Step 2 latches each side separately, so the two double-clicks may happen in any order and in
    /// different frames.
    /// </summary>
    private bool isDoubleClickLeftSystemButton;

    private bool isDoubleClickRightSystemButton;

    /// <summary>
    /// 是否点击第三步跳转按钮
    /// </summary>
    private bool isClickStepThreeNext;

    /// <summary>
    /// 第五步验证双击菜单键是否记录为1
    /// </summary>
    private bool firstDoubleMenu = false;
    /// <summary>
    /// 第五步验证双击菜单键是否记录为2
    /// </summary>
    private bool secondDoubleMenu = false;
    /// <summary>
    /// 是否已经进入第五部实际操作
    /// </summary>
    private bool isPlayGif = false;
    /// <summary>
    /// 第五步获取的触摸值比较记录
    /// </summary>
    private float resetY = 0;
    /// <summary>
    /// 第五步是否完成操作
    /// </summary>
    private bool isFinishStepFive;
    /// <summary>
    /// 点击跳过按钮时 用以跳转的按钮
    /// </summary>
    public Button skipVedio;

    /// <summary>
    /// 显示文字
    /// </summary>
    public Text skipText;
    /// <summary>
    /// 第六步是否 点击跳转
    /// </summary>
    private bool isClickStepSixNext;

    /// <summary>
    /// 视频是否播放完成
    /// </summary>
    private bool vedioisfinish;

    /// <summary>
    /// 视频是否已加载完成
    /// </summary>
    private bool vedioloaded;

    /// <summary>
    /// Confirmation window opened by SkipUserGuide, holding the continue and skip buttons wired in
    /// Awake.
    /// </summary>
    public GameObject skipWindows;
    public GameObject continueButton;
    public GameObject skipButton;

    /// <summary>
    /// 跳过用户指导验证
    /// </summary>
    private bool isInSkipUserGuide;
    /// <summary>
    /// Text
    /// </summary>
    public Text skipUserGuideText;
    /// <summary>
    /// Button
    /// </summary>
    public Button skipUserGuideButton;

    /// <summary>
    /// Wires hover colouring and click handlers onto the confirmation buttons and forwards the
    /// player's end-of-playback event.
    /// </summary>
    private void Awake()
    {
        //Continue
        EventTriggerListener.Get(continueButton).onEnter = KnowsButtonEnter;
        EventTriggerListener.Get(continueButton).onExit = KnowsButtonExit;
        EventTriggerListener.Get(continueButton).onClick = ContinueButtonClick;
        //Skip
        EventTriggerListener.Get(skipButton).onEnter = KnowsButtonEnter;
        EventTriggerListener.Get(skipButton).onExit = KnowsButtonExit;
        EventTriggerListener.Get(skipButton).onClick = SkipButtonClick;
        //Video end -> VedioFinshed, which step 7 waits for
        mp.Events.AddListener((player, eventType, errorCode) => { if (eventType == MediaPlayerEvent.EventType.FinishedPlaying) VALREVIO_Events.Send(VALREVIO_Events.EventsType.VedioFinshed); });
    }

    private void OnEnable()
    {
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.NOLODeviceConnect, NOLOConnect);
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.VedioFinshed, VedioPlayFinished);
        // Each enable restarts the guide from its entry step, so disabling and re-enabling the
        // object discards progress.
        ResetUserGuide();
    }

    private void OnDisable()
    {
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.NOLODeviceConnect, NOLOConnect);
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.TurnAround, TurnAround);
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.VedioFinshed, VedioPlayFinished);
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    private void ResetUserGuide()
    {
        // The comparison ignores case through ToUpper, and a null channel matches neither branch
        // because of the null-conditional operator; IQIYI and PICO begin with the video in step 7.
        if (VALREVIOAndroidMethodManager.GetInstance().UnityGetQudao()?.ToUpper() == "IQIYI")
        {
            userGuideStep = 7;
        }
        else if (VALREVIOAndroidMethodManager.GetInstance().UnityGetQudao()?.ToUpper() == "PICO")
        {
            userGuideStep = 7;
        }
        else if (isNoloConnect)
        {
            userGuideStep = 1;
        } else
        {
            userGuideStep = 0;
        }  
        step0TextDisplayTime = 2f;
        step1TextDisplayTime = 10f;
        // Cleared after choosing the step; UpdateUI sets it again through NOLODeviceConnect on any
        // frame the device reports connected.
        isNoloConnect = false;
        isClickStepZeroNext = false;
        isDoubleClickLeftSystemButton = false;
        isDoubleClickRightSystemButton = false;
        isClickStepThreeNext = false;
        firstDoubleMenu = false;
        secondDoubleMenu = false;
        isClickStepSixNext = false;
        isPlayGif = false;
        resetY = 0;
        isFinishStepFive = false;
        // vedioloaded is left as it is, so a later run of step 7 replays with Play without opening
        // the file again.
        vedioisfinish = false;
        isInSkipUserGuide = false;
        skipUserGuideButton.gameObject.SetActive(true);
        skipUserGuideText.gameObject.SetActive(true);
        doubleClickMenuCount = 0;
    }

    private void FinishUserGuide()
    {

    }

    /// <summary>
    /// Duplicate events are ignored; queued events are sent once the guide ends.
    /// </summary>
    public void AddCacheEvent(VALREVIO_Events.EventsType eventType)
    {
        if (!cacheEvents.Contains(eventType))
        {
            cacheEvents.Add(eventType);
        }
    }

    private void ExecuteCacheEvent()
    {
        // Sends queued events in the order they were first added, then clears the list so each is
        // sent once per flush.
        for(int i = 0; i < cacheEvents.Count; i++)
        {
            VALREVIO_Events.Send(cacheEvents[i]);
        }

        cacheEvents.Clear();
    }

    private void Update()
    {
        // Steps 8 and 100 fall to default, so no step logic runs once the guide has ended.
        switch (userGuideStep)
        {
            case 0:
                {
                    Step0();
                }
                break;
            case 1:
                {
                    Step1();
                }
                break;
            case 2:
                {
                    Step2();
                }
                break;
            case 3:
                {
                    Step3();
                }
                break;
            case 4:
                {
                    Step4();
                }
                break;
            case 5:
                {
                    Step5();
                }
                break;
            case 6:
                {
                    Step6();
                }
                break;
            case 7:
                {
                    Step7();
                }
                break;
            default:
                break;
        }

        // UpdateUI runs even for the default case; it returns early when there is no stepUI entry
        // for the step.
        UpdateUI(userGuideStep);
    }

    /// <summary>
    /// 根据不同的步骤 激活不同的UI 统一管理
    /// </summary>
    /// <param name="step"></param>
    void UpdateUI(int step)
    {
        // With eight entries, for example, steps 0 to 7 are shown, while step 8 returns here,
        // leaving the last panel shown and skipping the connection check below.
        if (step + 1 > stepUI.Count)
            return;

        for (int i = 0; i < stepUI.Count; i++)
        {
            if (i != step)
            {
                stepUI[i].SetActive(false);
            }
        }
        stepUI[step].SetActive(true);

        // Connection detection flows through here: each frame the device reports connected,
        // NOLODeviceConnect is sent, and NOLOConnect turns it into isNoloConnect and a visible
        // step-one button.
        if (NoloVR_Plugins.GetNoloConnectStatus(0))
        {
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.NOLODeviceConnect);
        }
    }

    private void Step1()
    {
        // This 2-second timer is decremented only here: the welcome text shows for the first two
        // seconds, then the need-NOLO text and the button checks take over.
        step0TextDisplayTime -= Time.deltaTime;
        //第一步计时结束 需要nolo连接
        if (step0TextDisplayTime < 0)
        {
            step1Welcome.gameObject.SetActive(false);
            step1NeedNolo.gameObject.SetActive(true);

            // A release of any of five buttons on either controller moves to step 2; both checks
            // may fire in one frame with the same result.
            if (NoloVR_Controller.GetDevice(NoloDeviceType.LeftController).GetNoloButtonUp(NoloButtonID.TouchPad)
                     || NoloVR_Controller.GetDevice(NoloDeviceType.LeftController).GetNoloButtonUp(NoloButtonID.Menu)
                     || NoloVR_Controller.GetDevice(NoloDeviceType.LeftController).GetNoloButtonUp(NoloButtonID.System)
                     || NoloVR_Controller.GetDevice(NoloDeviceType.LeftController).GetNoloButtonUp(NoloButtonID.Grip)
                     || NoloVR_Controller.GetDevice(NoloDeviceType.LeftController).GetNoloButtonUp(NoloButtonID.Trigger))
            {
                userGuideStep = 2;
            }
            if (NoloVR_Controller.GetDevice(NoloDeviceType.RightController).GetNoloButtonUp(NoloButtonID.TouchPad)
            || NoloVR_Controller.GetDevice(NoloDeviceType.RightController).GetNoloButtonUp(NoloButtonID.Menu)
            || NoloVR_Controller.GetDevice(NoloDeviceType.RightController).GetNoloButtonUp(NoloButtonID.System)
            || NoloVR_Controller.GetDevice(NoloDeviceType.RightController).GetNoloButtonUp(NoloButtonID.Grip)
            || NoloVR_Controller.GetDevice(NoloDeviceType.RightController).GetNoloButtonUp(NoloButtonID.Trigger))
            {
                userGuideStep = 2;
            }
        }
        else
        {
            step1Welcome.gameObject.SetActive(true);
            step1NeedNolo.gameObject.SetActive(false);
        }
    }

    private void Step0()
    {
        
        // A connection during the countdown jumps to step 1, whose own 2-second timer has not yet
        // been touched.
        if (isNoloConnect)
        {
            userGuideStep = 1;
            return;
        }

        step1TextDisplayTime -= Time.deltaTime;
        // Format "0" rounds, so 9.6 seconds left shows "10s" and 0.4 shows "0s".
        step1Text.text = step1TextDisplayTime.ToString("0") + "s";
        if (step1TextDisplayTime < 0)
        {
            // Ten seconds without a connection finish the guide, and only the without-NOLO key is
            // stored, so UIManager can still start the guide on a later connection while the
            // with-NOLO key is absent.
            userGuideStep = 8;
            if (!PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITHOUT_NOLO"))
            {
                PlayerPrefs.SetString("GALVAFEN_USER_GUIDE_WITHOUT_NOLO", "TRUE");
            }
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.EndUserGuide);
            ExecuteCacheEvent();
        }
    }

    /// <summary>
    /// 第二步
    /// </summary>
    private void Step2()
    {
        //在跳过用户指导时 因为UserGuide未结束 还存在 所以会导致订阅的事件与中转事件的冲突//因此在学习中跳过时取消操作
        if (isInSkipUserGuide)
            return;

        if (NoloVR_Controller.GetDevice(NoloDeviceType.LeftController).GetNoloButtonDown(NoloButtonID.DoubleClickSystem))
        {
            isDoubleClickLeftSystemButton = true;
        }

        if (NoloVR_Controller.GetDevice(NoloDeviceType.RightController).GetNoloButtonDown(NoloButtonID.DoubleClickSystem))
        {
            isDoubleClickRightSystemButton = true;
        }

        if (isDoubleClickLeftSystemButton && isDoubleClickRightSystemButton)
        {
            userGuideStep = 3;
        }
    }

    /// <summary>
    /// 第三步
    /// </summary>
    private void Step3()
    {
        // isClickStepThreeNext is set by ClickStepTwoNext, the button callback for this step.
        if (isClickStepThreeNext)
        {
            userGuideStep = 4;
        }
    }

    /// <summary>
    /// 第四步
    /// </summary>
    private void Step4()
    {
        if (NoloVR_Controller.GetDevice(NoloDeviceType.LeftController).GetNoloButtonDown(NoloButtonID.DoubleClickMenu)
            || NoloVR_Controller.GetDevice(NoloDeviceType.RightController).GetNoloButtonDown(NoloButtonID.DoubleClickMenu))
        {
            // Counted once per frame even if both controllers double-click together; two counts
            // move on, e.g. a left double-click followed later by a right one.
            doubleClickMenuCount++;
        }

        if (doubleClickMenuCount > 1)
        {
            userGuideStep = 5;
        }
    }

    /// <summary>
    /// 第五步
    /// </summary>
    private void Step5()
    {
        if (!isPlayGif)
        {
            // The baseline y is captured only on the first frame of step 5, guarded by isPlayGif.
            resetY = NoloVR_Controller.GetDevice(NoloDeviceType.BaseStation).GetPose().pos.y;
            isPlayGif = true;
        }
        //手柄操作更新面朝方向 串流器获取的y值会改变 判断为电视头位置改变 用以验证第五步是否完成
        if (resetY != NoloVR_Controller.GetDevice(NoloDeviceType.BaseStation).GetPose().pos.y)
        {
            // Any difference at all from the baseline counts, since the comparison is exact float
            // inequality.
            isFinishStepFive = true;
            userGuideStep = 6;
        }
    }

    /// <summary>
    /// 第六步
    /// </summary>
    private void Step6()
    {
        // The flag comes from ClickStepSixNext, which has already stored both completion keys.
        if (isClickStepSixNext)
        {
            userGuideStep = 8;
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.EndUserGuide);
            ExecuteCacheEvent();
        }
    }

    /// <summary>
    /// 第七步
    /// </summary>
    private void Step7()
    {
        if (vedioisfinish)
        {
            // vedioisfinish comes from the VedioFinshed event or from SkipVedio; after stopping,
            // the guide goes to step 1 if connected, otherwise to the step 0 countdown.
            mp.Stop();

            if (isNoloConnect)
            {
                userGuideStep = 1;
            }
            else
            {
                userGuideStep = 0;
            }

            return;
        }

        // Play is called every frame while the video runs, and the file is opened only on the
        // first frame because vedioloaded stays true afterwards.
        mp.Play();
        if (!vedioloaded)
        {
            mp.OpenVideoFromFile();
            vedioloaded = true;
        }

        // The skip control appears only once a NOLO connection has been reported.
        if (isNoloConnect)
        {
            skipVedio.gameObject.SetActive(true);
            skipText.gameObject.SetActive(true);
        }
        else
        {
            skipVedio.gameObject.SetActive(false);
            skipText.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 点击第一步跳转按钮关联的点击事件
    /// </summary>
    public void ClickStepZeroNext()
    {
        isClickStepZeroNext = true;
    }

    /// <summary>
    /// 点击第二步跳转按钮关联的点击事件
    /// </summary>
    public void ClickStepTwoNext()
    {
        isClickStepThreeNext = true;
    }

    /// <summary>
    /// 依次记录第一次、第二次双击菜单键
    /// </summary>
    /// <param name="args"></param>
    private void TurnAround(params object[] args)
    {
        // The first call sets firstDoubleMenu, the second sets secondDoubleMenu, and later calls
        // change nothing.
        if (!firstDoubleMenu)
        {
            firstDoubleMenu = true;
        }
        else
        {
            if (!secondDoubleMenu)
            {
                secondDoubleMenu = true;
            }
        }
    }

    /// <summary>
    /// Called on every connected frame through UpdateUI, so the step-one button stays visible and
    /// the countdown text stays hidden.
    /// </summary>
    private void NOLOConnect(params object[] args)
    {
        isNoloConnect = true;
        step1Button.gameObject.SetActive(true);
        step1Text.gameObject.SetActive(false);
    }

    private void VedioPlayFinished(params object[] args)
    {
        vedioisfinish = true;
    }

    /// <summary>
    /// 第六步 点击跳转按钮
    /// </summary>
    public void ClickStepSixNext()
    {
        // With both keys stored, UIManager's Start ends the guide on later launches and its Update
        // no longer starts it on connection.
        if (!PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITH_NOLO"))
        {
            PlayerPrefs.SetString("GALVAFEN_USER_GUIDE_WITH_NOLO", "TRUE");
        }
        if (!PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITHOUT_NOLO"))
        {
            PlayerPrefs.SetString("GALVAFEN_USER_GUIDE_WITHOUT_NOLO", "TRUE");
        }
        isClickStepSixNext = true;
    }

    /// <summary>
    /// 第七步 点击跳过操作 退出视频播放 进入第一步
    /// </summary>
    public void SkipVedio()
    {
        // Rewinding and setting the flag lets step 7 stop the player and move on in the next
        // frame, just as a finished video would.
        mp.Rewind(true);
        vedioisfinish = true;
    }

    public void SkipUserGuide()
    {
        // Pauses step 2 while the confirmation window is open and hides the skip entry until
        // Continue restores it.
        isInSkipUserGuide = true;
        skipWindows.SetActive(true);
        skipUserGuideButton.gameObject.SetActive(false);
        skipUserGuideText.gameObject.SetActive(false);
    }

    /// <summary>
    /// 鼠标滑过按钮变色
    /// </summary>
    /// <param name="obj"></param>
    public void KnowsButtonEnter(GameObject obj)
    {
        obj.transform.Find("Text").GetComponent<Text>().color = hovButtonColor;
    }

    /// <summary>
    /// 点击Continue
    /// </summary>
    /// <param name="obj"></param>
    public void ContinueButtonClick(GameObject obj)
    {
        // Closing without skipping clears the pause so step 2 reads input again.
        isInSkipUserGuide = false;
        obj.transform.Find("Text").GetComponent<Text>().color = new Color(0.019f, 0.475f, 1.0f, 1.0f);
        skipWindows.SetActive(false);
        skipUserGuideButton.gameObject.SetActive(true);
        skipUserGuideText.gameObject.SetActive(true);
    }

    /// <summary>
    /// Skip
    /// </summary>
    /// <param name="obj"></param>
    public void SkipButtonClick(GameObject obj)
    {
        isInSkipUserGuide = false;
        obj.transform.Find("Text").GetComponent<Text>().color = new Color(0.019f, 0.475f, 1.0f, 1.0f);
        skipWindows.SetActive(false);
        // Only the with-NOLO key is stored here, which is enough for UIManager's Start to end the
        // guide on later launches and for its Update not to start it again.
        if (!PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITH_NOLO"))
        {
            PlayerPrefs.SetString("GALVAFEN_USER_GUIDE_WITH_NOLO", "TRUE");
        }
        // Step 8 stops all step logic before the guide is ended and the queued events are flushed.
        userGuideStep = 8;
        VALREVIO_Events.Send(VALREVIO_Events.EventsType.EndUserGuide);
        ExecuteCacheEvent();
    }

    /// <summary>
    /// 鼠标退出按钮还原颜色
    /// </summary>
    /// <param name="obj"></param>
    public void KnowsButtonExit(GameObject obj)
    {
        // Restores white text, undoing the hover colour set by KnowsButtonEnter.
        obj.transform.Find("Text").GetComponent<Text>().color = Color.white;
    }

    private int leftcontrollerRecenter_PreFrame = -1;
    private int rightcontrollerRecenter_PreFrame = -1;
    private int recenterSpacingFrame = 20;

    /// <summary>
    /// Events queued during the guide, kept unique by AddCacheEvent and emptied by
    /// ExecuteCacheEvent.
    /// </summary>
    private List<VALREVIO_Events.EventsType> cacheEvents = new List<VALREVIO_Events.EventsType>();

    private Color hovButtonColor = new Color(0.239f, 0.251f, 0.286f);

    /// <summary>
    /// Double-click-menu presses counted in step 4 and reset to zero by ResetUserGuide.
    /// </summary>
    private int doubleClickMenuCount = 0;
}
