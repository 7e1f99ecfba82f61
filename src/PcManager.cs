/*
 * Shows discovered PCs two at a time in the pcs slots, with up and next buttons under pages. It
 * also shows the device name, Wi-Fi SSID and app version from VALREVIOAndroidMethodManager.
 * setPcChange and setWifiChange only set flags, and Update turns each flag into a coroutine. A PC
 * refresh fetches and parses the JSON list, hides the slots and computes pageNumber; 0.1 s later
 * InitPc_ fills the page at selectIndex. A page change plays pageL, refills the slots in PageLR
 * after 0.5 s, then plays pageR. Slots and page buttons are reached by child index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PcManager : MonoBehaviour
{
    public GameObject pcs;
    public GameObject pages;
    public Sprite HighlightedBG;
    public Sprite NormalBG;
    public Sprite HighlightedBtnBG;
    public Sprite NormalBtnBG;
    public Sprite HighlightedPcBG;
    public Sprite NormalPcBG;
    public GameObject searching;

    public GameObject noNOLO;

    public UITextDevice allIoOneName;
    public UITextWifi wifiName;

    public Text softwareVersion;


    string pcDataJson;

    //当副页面PC列表有改时，刷新PC列表
    private bool isNeedChange = false;

    /// <summary>
    /// Set by setWifiChange and cleared by Update when it starts UpdateWifi.
    /// </summary>
    private bool isNeedChangeWifi = false;
	/// <summary>
	/// Replaced on each UpdatePc_; InitPc_ and PageLR read entries from it by absolute index.
	/// </summary>
	PCInfos pcList;
	/// <summary>
	/// Page count: the ceiling of pcCount / onePagePcCount, and 0 when no PC was found.
	/// </summary>
	int pageNumber;

	int pcCount;

    /// <summary>
    /// Slots per page; it is set to 2 in UpdatePc_, so it is 0 until the first refresh has run.
    /// </summary>
    int onePagePcCount;


	/// <summary>
	/// Current page, 1-based, kept within 1..pageNumber by the clamps below, except that InitPc_
	/// leaves it at 0 when pageNumber is 0.
	/// </summary>
	int selectIndex;


    Animation anim;

    GameObject pcTarget;

    // Use this for initialization
     void Awake(){
        anim = pcs.GetComponent<Animation>();

        // Each pages child needs a Button component; all are wired to OnClickPage, which tells up
        // from next by the GameObject name.
        foreach (Transform child in pages.transform)
        {
            EventTriggerListener.Get(child.gameObject.GetComponent<Button>().gameObject).onClick = OnClickPage;
        }

        foreach (Transform child in pcs.transform)
        {
            EventTriggerListener.Get(child.gameObject).onEnter = OnPcEnter;
            EventTriggerListener.Get(child.gameObject).onExit = OnPcExit;
        }
     }

     void OnEnable()
     {
		// Every slot is hidden and set back to its normal animator parameters, sprites, scale and
		// white text, so the refresh requested below starts from a blank list.
		foreach (Transform child in pcs.transform)
		{
			child.gameObject.SetActive(false);

            child.gameObject.GetComponent<Animator>().SetBool("OnExit", true);
            child.gameObject.GetComponent<Animator>().SetTrigger("Normal");

            child.gameObject.GetComponent<Image>().sprite = NormalBG;
            child.gameObject.transform.Find("Button").GetComponent<Image>().sprite = NormalBtnBG;
            child.gameObject.transform.Find("PCImg").GetComponent<Image>().sprite = NormalPcBG;


            child.gameObject.transform.localScale = Vector3.one;
            child.gameObject.transform.Find("PCName").GetComponent<Text>().color = Color.white;
            child.gameObject.transform.Find("PCIp").GetComponent<Text>().color = Color.white;

        }

            setPcChange();
    }

    void OnDisable()
    {
		// Same reset as OnEnable but with no refresh request, so the slots are already blank when
		// the object is enabled again.
		foreach (Transform child in pcs.transform)
		{
			child.gameObject.SetActive(false);

            child.gameObject.GetComponent<Animator>().SetBool("OnExit", true);
            child.gameObject.GetComponent<Animator>().SetTrigger("Normal");

            child.gameObject.GetComponent<Image>().sprite = NormalBG;
            child.gameObject.transform.Find("Button").GetComponent<Image>().sprite = NormalBtnBG;
            child.gameObject.transform.Find("PCImg").GetComponent<Image>().sprite = NormalPcBG;

            child.gameObject.transform.localScale = Vector3.one;
            child.gameObject.transform.Find("PCName").GetComponent<Text>().color = Color.white;
            child.gameObject.transform.Find("PCIp").GetComponent<Text>().color = Color.white;

        }
    }
	

	void Start () {
        // Only the labels are requested here, because OnEnable, which runs before Start, has
        // already requested the PC list.
        setWifiChange();

	}

	void Update () {

		// The flags are consumed here rather than in the setters, so any number of requests in one
		// frame start a single coroutine.
		if (isNeedChange == true) {
			isNeedChange = false;
			StartCoroutine (UpdatePc_ ());
			Debug.Log ("pcmanager StartCoroutine");
		}

        if (isNeedChangeWifi == true)
        {
            isNeedChangeWifi = false;
            StartCoroutine(UpdateWifi());
            Debug.Log("wifi StartCoroutine");
        }

        // Polled every frame, so noNOLO follows connection index 0 without any event.
        if (!NoloVR_Plugins.GetNoloConnectStatus(0))
        {
            noNOLO.SetActive(true);
        }
        else
        {
            noNOLO.SetActive(false);
        }



	}

	public void setPcChange(){
        Debug.Log ("pcmanager setPcChange");

		 isNeedChange = true;
	}

	public void setWifiChange(){
        Debug.Log("setWifiChange setPcChange");

		isNeedChangeWifi = true;
	}

    IEnumerator UpdateWifi()
    {

        allIoOneName.SetValue(VALREVIOAndroidMethodManager.GetInstance().UnityGetDeviceName());
        wifiName.SetValue(VALREVIOAndroidMethodManager.GetInstance().UnityGetConnectWifiSsid());
        softwareVersion.SetTextWithEllipsis(VALREVIOAndroidMethodManager.GetInstance().UnityGetAppVersion());

        yield return new WaitForEndOfFrame();
    }
    IEnumerator UpdatePc_ () {
        allIoOneName.SetValue(VALREVIOAndroidMethodManager.GetInstance().UnityGetDeviceName());
        wifiName.SetValue(VALREVIOAndroidMethodManager.GetInstance().UnityGetConnectWifiSsid());
        softwareVersion.SetTextWithEllipsis(VALREVIOAndroidMethodManager.GetInstance().UnityGetAppVersion());

        Debug.Log("pcmanager UpdatePc start");
        pcDataJson = VALREVIOAndroidMethodManager.GetInstance().UnityGetDiscovedPcList();
		pcList = JsonUtility.FromJson<PCInfos>(pcDataJson);

		onePagePcCount = 2;

		// A 0 left by InitPc_ after an empty list is lifted back to 1.
		if (selectIndex<1) {
			selectIndex = 1;
		}
		// A null parse result counts as zero PCs; in both cases the searching indicator shows only
		// when no PC is listed.
		if (pcList != null) {
			pcCount = pcList.pcInfoList.Count;

            if (pcCount == 0)
            {
                searching.SetActive(true);
            }
            else
            {
                searching.SetActive(false);
            }
        }else{
			pcCount =0;
            searching.SetActive(true);
        }


		// Only active slots among the first onePagePcCount are reset and hidden; InitPc_ shows
		// again the ones it fills.
		for (int i = 0; i < onePagePcCount; i++) {
			if(pcs.transform.GetChild(i).gameObject.activeSelf){
				pcs.transform.GetChild(i).gameObject.transform.localScale = Vector3.one;
				pcs.transform.GetChild(i).gameObject.SetActive (false);
			}
		}

		// Ceiling division: 4 PCs give 2 pages, 5 PCs give 5 / 2 + 1 = 3, and 0 PCs give 0.
		if (pcCount % onePagePcCount == 0) {
			pageNumber = pcCount / onePagePcCount;
		} else {
			pageNumber = pcCount / onePagePcCount + 1;
		}


		yield return new WaitForSeconds (0.1f);
		InitPc_ ();
	}


	void InitPc_(){
		// A refresh can shrink the list: on page 3, with the list down to 3 PCs, pageNumber is 2
		// and selectIndex becomes 2.
		if (selectIndex > pageNumber) {
			selectIndex = pageNumber;
		}

		if (pageNumber > 1) {
	
			for (int i = 0; i < onePagePcCount; i++) {
				// Absolute index of slot i. On page 3 of 5 PCs, slot 0 maps to 4 and slot 1 to 5;
				// index 5 is skipped, so that slot stays hidden from UpdatePc_.
				if (i + (selectIndex - 1) * onePagePcCount < pcList.pcInfoList.Count) {

                    pcs.transform.GetChild(i).Find("PCName").GetComponent<Text>().SetTextWithEllipsis( pcList.pcInfoList[i + (selectIndex - 1) * onePagePcCount].name);
                    pcs.transform.GetChild(i).Find("PCIp").GetComponent<Text>().text= pcList.pcInfoList[i + (selectIndex - 1) * onePagePcCount].ip;

                    if (!pcs.transform.GetChild(i).gameObject.activeSelf) {
						pcs.transform.GetChild(i).gameObject.SetActive(true);

						// A slot being shown again is set to the normal look, in case it was left
						// highlighted.
						OnPcExit(pcs.transform.GetChild(i).gameObject);
					}
				} 
			}


			// The up button is pages child 0 and next is child 1. The last page shows only up,
			// page 1 only next, and a middle page both.
			if(selectIndex ==pageNumber){
				if (!pages.transform.GetChild(0).gameObject.activeSelf) {
					pages.transform.GetChild(0).gameObject.SetActive(true);
				}
				if (pages.transform.GetChild(1).gameObject.activeSelf) {
					pages.transform.GetChild(1).gameObject.SetActive(false);
				}

			}else if(selectIndex ==1){
				if (pages.transform.GetChild(0).gameObject.activeSelf) {
					pages.transform.GetChild(0).gameObject.SetActive(false);
				}
				if (!pages.transform.GetChild(1).gameObject.activeSelf) {
					pages.transform.GetChild(1).gameObject.SetActive(true);
				}

			}else{
				if (!pages.transform.GetChild(0).gameObject.activeSelf) {
					pages.transform.GetChild(0).gameObject.SetActive(true);
				}

				if (!pages.transform.GetChild(1).gameObject.activeSelf) {
					pages.transform.GetChild(1).gameObject.SetActive(true);
				}

			}
		} else {
			// Single page: pcCount is at most 2 here, so every index fits. Unused slots and both
			// page buttons are hidden.
			for (int i = 0; i < pcCount; i++) {

                pcs.transform.GetChild(i).Find("PCName").GetComponent<Text>().SetTextWithEllipsis(pcList.pcInfoList[i].name);
				pcs.transform.GetChild(i).Find("PCIp").GetComponent<Text>().text= pcList.pcInfoList[i].ip;

				if (!pcs.transform.GetChild(i).gameObject.activeSelf) {
					pcs.transform.GetChild(i).gameObject.SetActive(true);

					OnPcExit(pcs.transform.GetChild(i).gameObject);
				}
			}
			for (int i = pcCount; i < onePagePcCount; i++) {
				if(pcs.transform.GetChild(i).gameObject.activeSelf){
					pcs.transform.GetChild (i).gameObject.SetActive(false);
				}
			}	

			if (pages.transform.GetChild(1).gameObject.activeSelf) {
				pages.transform.GetChild(1).gameObject.SetActive(false);
			}
			if (pages.transform.GetChild(0).gameObject.activeSelf) {
				pages.transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}


	/// <summary>
	/// Page change by command instead of by button. The index is clamped at both ends, the
	/// animation plays only when the page really changed, and the page buttons follow the page.
	/// </summary>
	public void OnChangePage(string command){
		Debug.Log ("--------------OnChangePage:" + command);

        if (command=="up")
        {
            selectIndex--;

            if (selectIndex < 1)
            {
                selectIndex = 1;
            }
            else
            {
                anim["pageL"].speed = 1.5f;
                anim.CrossFade("pageL");
                StartCoroutine(PageLR("up"));
            }
        }

        if (command == "next")
        {
            selectIndex++;

            if (selectIndex > pageNumber)
            {
                selectIndex = pageNumber;
            }
            else
            {
                anim["pageL"].speed = 1.5f;
                anim.CrossFade("pageL");
                StartCoroutine(PageLR("next"));
            }
        }

        // For example, with 3 pages, page 1 hides up and shows next; with one page or none, both
        // are hidden.
        pages.transform.GetChild(0).gameObject.SetActive(selectIndex > 1);
        pages.transform.GetChild(1).gameObject.SetActive(selectIndex < pageNumber);
	}

	IEnumerator PageLR(string type){
		

		yield return new WaitForSeconds (0.5f);

		// Rebuilds the slots for selectIndex after the caller has already moved it and started
		// pageL; the 0.5 s wait lets pageL play before the text changes.
		int endIndex = 0;
		if (type == "up") {
			// A step back lands on a page before the last one, so that page is full.
			endIndex = selectIndex * onePagePcCount;
		} else if (type == "next") {
			
			// With 5 PCs on page 3, 5 - 4 = 1 is less than 2, so endIndex is 5 and only slot 0 is
			// filled.
			if (pcCount - (selectIndex - 1) * onePagePcCount >= onePagePcCount) {
				endIndex = selectIndex * onePagePcCount;
			} else {
				endIndex = pcCount;
			}
		}

		int j = 0;
		for (int i = (selectIndex - 1) * onePagePcCount; i < endIndex; i++) {

            pcs.transform.GetChild (j).Find ("PCName").GetComponent<Text> ().SetTextWithEllipsis (pcList.pcInfoList [i].name);
            pcs.transform.GetChild(j).Find("PCIp").GetComponent<Text>().text = pcList.pcInfoList[i].ip;

            if (!pcs.transform.GetChild(j).gameObject.activeSelf)
            {
				pcs.transform.GetChild (j).gameObject.SetActive (true);
			}

			j++;

		}

		for (int i = j; i < onePagePcCount; i++) {
			if (pcs.transform.GetChild (i).gameObject.activeSelf) {
				pcs.transform.GetChild (i).gameObject.SetActive (false);
			}
		}

		// pageR plays at 1.5 times speed with a 0.2 s cross-fade once the new entries are in
		// place.
		anim ["pageR"].speed = 1.5f;
		anim.CrossFade ("pageR",0.2f);
	}

	public void OnClickPc(GameObject obj){
		obj.GetComponent<Animator>().SetTrigger("Pressed");	
	}

    public void OnPcEnter(GameObject obj)
    {
        pcTarget = obj;

        obj.GetComponent<Animator>().SetBool("OnExit", false);
        obj.GetComponent<Animator>().SetTrigger("Highlighted");

        obj.GetComponent<Image>().sprite = HighlightedBG;
        obj.transform.Find("Button").GetComponent<Image>().sprite = HighlightedBtnBG;
        obj.transform.Find("PCImg").GetComponent<Image>().sprite = HighlightedPcBG;


        obj.transform.Find("PCName").GetComponent<Text>().color = Color.black;
        obj.transform.Find("PCIp").GetComponent<Text>().color = Color.black;
    }

    public void OnPcExit(GameObject obj)
    {
        obj.GetComponent<Animator>().SetBool("OnExit", true);
        obj.GetComponent<Animator>().SetTrigger("Normal");

        obj.GetComponent<Image>().sprite = NormalBG;
        obj.transform.Find("Button").GetComponent<Image>().sprite = NormalBtnBG;
        obj.transform.Find("PCImg").GetComponent<Image>().sprite = NormalPcBG;

        obj.transform.Find("PCName").GetComponent<Text>().color = Color.white;
        obj.transform.Find("PCIp").GetComponent<Text>().color = Color.white;
    }

    public void resetTarget()
    {
        // Does nothing before any hover. Unlike OnPcExit, it resets the scale and finds the button
        // image through GetComponentInChildren, and it leaves the text colours and the OnExit bool
        // as they are.
        if (pcTarget == null)
            return;
        pcTarget.GetComponent<Animator>().SetTrigger("Normal");

        pcTarget.GetComponent<Image>().sprite = NormalBG;
        pcTarget.GetComponentInChildren<Button>().GetComponent<Image>().sprite = NormalBtnBG;
        pcTarget.transform.Find("PCImg").GetComponent<Image>().sprite = NormalPcBG;


        pcTarget.transform.localScale = Vector3.one;
    }


	public void OnClickPage(GameObject obj){
        Debug.Log("--------------OnClick:" + obj.name);
		// The clicked object's name decides the direction; any other name changes nothing.
		if (obj.name=="up") {
			selectIndex--;

			// Already on page 1: the index is held and the up button is hidden, with no animation.
			if(selectIndex<1){
				selectIndex =1;
				pages.transform.GetChild (0).gameObject.SetActive (false);
               
                if (pages.transform.GetChild(0).gameObject.activeSelf) {
                    pages.transform.GetChild(0).gameObject.SetActive(false);
                }

			}else{

                if (selectIndex == 1 && pages.transform.GetChild(0).gameObject.activeSelf)
                {
                    pages.transform.GetChild(0).gameObject.SetActive(false);
                }
                // Going from page 3 of 3 back to page 2 shows next again, because page 2 is now
                // below pageNumber.
                if (selectIndex< pageNumber && pageNumber >1 && !pages.transform.GetChild(1).gameObject.activeSelf)
                {
                    pages.transform.GetChild(1).gameObject.SetActive(true);
                }
                anim ["pageL"].speed = 1.5f;
				anim.CrossFade ("pageL");
				StartCoroutine (PageLR ("up"));

			}

		}
		if (obj.name=="next") {
			selectIndex++;

			// Already on the last page: the index is held, next is hidden, and no animation plays.
			if(selectIndex > pageNumber){
				selectIndex = pageNumber;

				if (pages.transform.GetChild(1).gameObject.activeSelf) {
					pages.transform.GetChild(1).gameObject.SetActive(false);
				}
			}else{
                // For example, with 5 PCs, moving from page 2 to 3 hides next and shows up, and
                // PageLR fills only slot 0, with entry 4.
                if (selectIndex == pageNumber && pages.transform.GetChild(1).gameObject.activeSelf)
                {
                    pages.transform.GetChild(1).gameObject.SetActive(false);
                }

                if (!pages.transform.GetChild(0).gameObject.activeSelf)
                {
                    pages.transform.GetChild(0).gameObject.SetActive(true);
                }

                anim ["pageL"].speed = 1.5f;
				anim.CrossFade ("pageL");
				StartCoroutine (PageLR ("next"));

			}
		}
    }

}
