/*
 * Wraps one Java engine object so Unity scripts can drive PC connection, game start and stop,
 * device and network queries, hot-fix data, main-hand selection and firmware-update steps.
 * GetInstance builds the single shared instance on first use and runs initJar, which reads the
 * current Unity activity and passes it to the Java engine class's static getInstance, keeping the
 * result in pivotEngine. Every other public method reaches pivotEngine by Java method name,
 * directly or through a helper, and catches any exception so none reaches the caller. Failures are
 * logged, and getters then return a fallback that differs by method: the text "null", null, "zh",
 * 0, false or -1.
 */
using System;
using UnityEngine;

    public class VALREVIOAndroidMethodManager
    {
        /// <summary>
        /// Handle to Unity's player class; in the shown code it is only read inside initJar to
        /// fetch the static currentActivity.
        /// </summary>
        private AndroidJavaClass unityPlayer;
        /// <summary>
        /// Activity handed to the Java engine's getInstance; kept as a field but not read again
        /// after initJar.
        /// </summary>
        private AndroidJavaObject currentActivity;
        private AndroidJavaObject jc;
        /// <summary>
        /// Target of every forwarding call; if initJar fails before assigning it, it stays null, so
        /// each later Call throws inside its own try block and only logs.
        /// </summary>
        private AndroidJavaObject pivotEngine;

        /// <summary>
        /// Set once by GetInstance and never cleared, so GetInstance does not rerun initJar even
        /// after a failed init; only a direct initJar call retries.
        /// </summary>
        private static VALREVIOAndroidMethodManager instance;

    public static string currentQD;

        /// <summary>
        /// 构造方法
        /// </summary>
        private VALREVIOAndroidMethodManager()
        {

        }

        /// <summary>
        /// 获取唯一实例化对象
        /// </summary>
        /// <returns></returns>
        public static VALREVIOAndroidMethodManager GetInstance()
        {
            // Lazy creation on first request; the constructor is private, so this is the only
            // place an instance is made.
            if (instance == null)
            {
                instance = new VALREVIOAndroidMethodManager();
                //在getInstance中进行jar包初始化
                instance.initJar();

            }
            return instance;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void initJar()
        {

            // The steps must run in this order: the activity comes from UnityPlayer, and the
            // engine's getInstance needs that activity. A failure at any step skips the remaining
            // assignments and is only logged, so GetInstance still returns an instance whose
            // pivotEngine may be null.
            try
            {

                unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                //当前的activity
                currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                //获得jar包
                jc = new AndroidJavaClass("com.obtavex.galvafen.unityjar.engine.PivotEngine");
                //获取jar包对象
                pivotEngine = jc.CallStatic<AndroidJavaObject>("getInstance", currentActivity);
                Debug.Log("valrevio lanucher init jar successful");
            }

            catch (Exception e)
            {
                Debug.Log("valrevio lanucher init jar with error:" + e.Message);
            }
        }

        /// <summary>
        /// 请求链接PC
        /// </summary>
        /// <param name="pcIp"></param>
        /// <param name="port"></param>
        public void RequestConnectPC(String pcIp, int port,String pcname)
        {
            try
            {
                // Unity builds the Java method signature from the C# argument types, so this looks
                // up requestConnectPc taking a string, an int and a string in that order; changing
                // a type or the order changes which Java method is sought.
                pivotEngine.Call("requestConnectPc", pcIp, port,pcname);
                Debug.Log("valrevio RequestConnectPC :" + pcIp);
            }
            catch (Exception e)
            {
                Debug.Log("valrevio RequestConnectPC with error:" + e.Message);
            }
        }

        /// <summary>
        /// 断开PC连接
        /// </summary>
        /// <param name="pcIp"></param>
        /// <param name="port"></param>
        public void RequestDisConnectPc(String pcIp, int port)
        {
            try
            {
                // Unlike the connect call, only the address and port are passed, so the Java side
                // must offer a two-argument requestDisConnectPc.
                pivotEngine.Call("requestDisConnectPc", pcIp, port);
                Debug.Log("valrevio requestDisConnectPc :" + pcIp);
            }
            catch (Exception e)
            {
                Debug.Log("valrevio requestDisConnectPc with error:" + e.Message);
            }
        }

        /// <summary>
        /// 打开PC游戏
        /// </summary>
        /// <param name="gameKey"></param>
        /// <param name="url"></param>
        public void StartPCGame(String gameKey,String url)
        {
            try
            {
                // Both arguments go through as strings in the order gameKey, url; the log records
                // only the key.
                pivotEngine.Call("requestStartGame", gameKey, url);
                Debug.Log("valrevio requestStartGame:" + gameKey);
            }
            catch (Exception e)
            {
                Debug.Log("valrevio requestStartGame with error:" + e.Message);
            }
        }

        /// <summary>
        /// 关闭PC游戏
        /// </summary>
        /// <param name="gameKey"></param>
        public void EndPCGame(String gameKey) {
            try
            {
                // Stop takes just the game key, matching what StartPCGame sent.
                pivotEngine.Call("requestStopGame", gameKey) ;
                Debug.Log("valrevio requestStopGame:" + gameKey);
            }
            catch (Exception e)
            {
                Debug.Log("valrevio requestStopGame with error:" + e.Message);
            }
        }

        /// <summary>
        /// 返回launchar
        /// </summary>
        public void ReturnLaunchar()
        {
            try
            {
                // No arguments, so the Java method must take none; any result is ignored.
                pivotEngine.Call("returnLauncher");
                Debug.Log("valrevio ReturnLaunchar:");
            }
            catch (Exception e)
            {
                Debug.Log("valrevio ReturnLaunchar with error:" + e.Message);
            }
        }

        /// <summary>
        /// 请求wifi名称
        /// </summary>
        /// <returns></returns>
        public String UnityGetConnectWifiSsid()
        {
            // On success this holds whatever Java returned; after a failure it is set to the
            // four-letter text "null", not a null reference, so callers detect a failed call by
            // comparing with that string.
            String connectWifiSsid = null;

            try
            {
                connectWifiSsid = pivotEngine.Call<String>("unityGetConnectWifiSsid");
                Debug.Log("valrevio UnityGetConnectWifiSsid:" + connectWifiSsid);
            }
            catch (Exception e)
            {
                // The same "null" text fallback is used by the device-name, game-list, PC-list,
                // app-version, test, Wi-Fi frequency, PC-name and IP getters below.
                connectWifiSsid = "null";
                Debug.Log("valrevio UnityGetConnectWifiSsid with error:" + e.Message);
            }

            return connectWifiSsid;

        }

        /// <summary>
        /// unity请求设备名称
        /// </summary>
        /// <returns></returns>
        public String UnityGetDeviceName() {

            String deviceName = null;

            try
            {
                deviceName = pivotEngine.Call<String>("unityGetDeviceName");
                // The name itself is logged on success, as the SSID was above.
                Debug.Log("valrevio unityGetDeviceName:" + deviceName);
            }
            catch (Exception e)
            {
                deviceName = "null";
                Debug.Log("valrevio unityGetDeviceName with error:" + e.Message);
            }

            return deviceName;
        }

        /// <summary>
        /// unity请求拉取游戏列表
        /// </summary>
        /// <returns></returns>
        public String UnityGetGameList()
        {
            String gameList = null;

            try
            {
                gameList = pivotEngine.Call<String>("unityGetGameList");
                // The log omits the returned list, so its content never appears in the log, unlike
                // the SSID and device name.
                Debug.Log("valrevio UnityGetGameList:");
            }
            catch (Exception e)
            {
                gameList = "null";
                Debug.Log("valrevio UnityGetGameList with error:" + e.Message);
            }

            return gameList;
        }

        /// <summary>
        /// Forwards to Java unityGetDiscovedPcList and returns its string unchanged, or the text
        /// "null" if the call throws.
        /// </summary>
        public String UnityGetDiscovedPcList()
        {
            String discovedPcList = null;

            try
            {
                discovedPcList = pivotEngine.Call<String>("unityGetDiscovedPcList");
                Debug.Log("valrevio UnityGetDiscovedPcList:");
            }
            catch (Exception e)
            {
                discovedPcList = "null";
                Debug.Log("valrevio UnityGetDiscovedPcList with error:" + e.Message);
            }

            return discovedPcList;
		}
		
		/// <summary>
		/// Same pattern as the getters above, for Java unityGetAppVersion; the version itself is
		/// not logged.
		/// </summary>
		public String UnityGetAppVersion()
        {
            String result = null;

            try
            {
                result = pivotEngine.Call<String>("unityGetAppVersion");
                Debug.Log("valrevio UnityGetAppVersion:");
            }
            catch (Exception e)
            {
                result = "null";
                Debug.Log("valrevio UnityGetAppVersion with error:" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Forwards to Java unityTEST1; UnityTest2 and UnityTest3 below follow the same shape with
        /// their own method names.
        /// </summary>
        public String UnityTest1()
        {
            String result = null;

            try
            {
                result = pivotEngine.Call<String>("unityTEST1");
                Debug.Log("valrevio UnityTest1:");
            }
            catch (Exception e)
            {
                result = "null";
                Debug.Log("valrevio UnityTest1 with error:" + e.Message);
            }

            return result;
        }

        public String UnityTest2()
        {
            String result = null;

            try
            {
                result = pivotEngine.Call<String>("unityTEST2");
                Debug.Log("valrevio UnityTest2:");
            }
            catch (Exception e)
            {
                result = "null";
                Debug.Log("valrevio UnityTest2 with error:" + e.Message);
            }

            return result;
        }

        public String UnityTest3()
        {
            String result = null;

            try
            {
                result = pivotEngine.Call<String>("unityTEST3");
                Debug.Log("valrevio UnityTest3:");
            }
            catch (Exception e)
            {
                result = "null";
                Debug.Log("valrevio UnityTest3 with error:" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Forwards to Java unityGetWifiFrequency and returns its string form; no parsing is done
        /// here.
        /// </summary>
        public String UnityGetWifiFrequency() {
            String result = null;

            try
            {
                result = pivotEngine.Call<String>("unityGetWifiFrequency");
                Debug.Log("valrevio UnityGetWifiFrequency:");
            }
            catch (Exception e)
            {
                result = "null";
                Debug.Log("valrevio UnityGetWifiFrequency with error:" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Fire-and-forget request with no return value; any result must be read through another
        /// call.
        /// </summary>
        public void RequestFreshGameList() {
            try
            {
                pivotEngine.Call("requestFreshGameList");
                Debug.Log("valrevio RequestFreshGameList:");
            }
            catch (Exception e)
            {
                Debug.Log("valrevio RequestFreshGameList with error:" + e.Message);
            }
        }
		
		
		public String UnityCurrentConnectPCName() {
            String result = null;

            try
            {
                // Returns the Java string unchanged, or "null" text on failure.
                result = pivotEngine.Call<String>("unityCurrentConnectPCName");
                Debug.Log("valrevio UnityCurrentConnectPCName:");
            }
            catch (Exception e)
            {
                result = "null";
                Debug.Log("valrevio UnityCurrentConnectPCName with error:" + e.Message);
            }

            return result;
        }
		
		
		public String UnityCurrentConnectIP() {
            String result = null;

            try
            {
                // Same pattern for the current IP; the address is not logged.
                result = pivotEngine.Call<String>("unityCurrentConnectIP");
                Debug.Log("valrevio UnityCurrentConnectIP:");
            }
            catch (Exception e)
            {
                result = "null";
                Debug.Log("valrevio UnityCurrentConnectIP with error:" + e.Message);
            }

            return result;
        }
		/// <summary>
        /// 获取渠道标识
        /// </summary>
        /// <returns></returns>
        public string UnityGetQudao()
        {
            // Unlike most string getters here, this stays a real null when the call throws, so
            // callers must check for null rather than the text "null".
            string qudao = null;
            try
            {
                qudao = pivotEngine.Call<string>("unityGetQudao");
                Debug.Log("valrevio UnityGetQudao result:" + qudao);
            }
            catch (Exception e)
            {
                // The catch leaves qudao untouched, which is why the null from its declaration is
                // what gets returned.
                Debug.Log("valrevio UnityGetQudao with error:" + e.Message);
            }
            return qudao;
        }

        public string UnityGetDisplayLanguage()
        {
            string language = null;
            try
            {
                language = pivotEngine.Call<string>("unityGetDisplayLanguage");
                Debug.Log("valrevio UnityGetDisplayLanguage:");
            }
            catch (Exception e)
            {
                // On failure the result falls back to the language code "zh" rather than null, so
                // callers always receive a usable code.
                language = "zh";
                Debug.Log("valrevio UnityGetDisplayLanguage with error:" + e.Message);
            }
            return language;
        }

        /// <summary>
        /// Success is not logged here; on failure the result stays null.
        /// </summary>
        public string UnityGetHotFixDownloadReceived()
        {
            string downloadReceived = null;
            try
            {
                downloadReceived = pivotEngine.Call<string>("unityGetHotFixDownloadReceived");
            }
            catch (Exception e)
            {
                Debug.Log("valrevio unityGetHotFixDownloadReceived with error:" + e.Message);
            }
            return downloadReceived;
        }

        /// <summary>
        /// Same as the download getter: null on failure, nothing logged on success.
        /// </summary>
        public string UnityGetHotFixUpdateExplain()
        {
            string hotFixUpdateExplain = null;
            try
            {
                hotFixUpdateExplain = pivotEngine.Call<string>("unityGetHotFixUpdateExplain");
            }
            catch (Exception e)
            {
                Debug.Log("valrevio unityGetHotFixUpdateExplain with error:" + e.Message);
            }
            return hotFixUpdateExplain;

        }


        public void RequestReStartApp()
        {
            try
            {
                // Sends a no-argument request; what happens to the running app afterwards is up to
                // the Java side.
                pivotEngine.Call("requestReStartApp");
                Debug.Log("valrevio requestReStartApp:");
            }
            catch (Exception e)
            {
                Debug.Log("valrevio requestReStartApp with error:" + e.Message);
            }
        }

        /// <summary>
        /// Unlike the "null"-text getters, this returns a real null on failure.
        /// </summary>
        public String UnityGetCardboardHmdList()
        {
            String result = null;

            try
            {
                result = pivotEngine.Call<String>("unityGetCardboardHmdList");
            }
            catch (Exception e)
            {
                Debug.Log("valrevio UnityGetCardboardHmdList with error:" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// The whole parameter string is passed as one argument and logged in full on success.
        /// </summary>
        public void RequestSetHmdTrackingCenter(string parameterJson)
        {
            try
            {
                pivotEngine.Call("requestSetHmdTrackingCenter", parameterJson);
                Debug.Log("valrevio requestSetHmdTrackingCenter:" + parameterJson);
            }
            catch (Exception e)
            {
                Debug.Log("valrevio requestSetHmdTrackingCenter with error:" + e.Message);
            }
        }

        /// <summary>
        /// 协议优化新增渠道接口
        /// </summary>
        /// <returns></returns>
        public string UnityQueryQudao() {
            // Pure delegation, so it inherits UnityGetQudao's real-null result on failure.
            return UnityGetQudao();
        }

        /// <summary>
        /// 协议优化--跳转切换渠道重试界面
        /// </summary>
        public void UnityQuestChangeChanelTryAgain()
        {
            try {
                // No arguments and no result; failures are only logged.
                pivotEngine.Call("unityQuestChangeChanelTryAgain");
                Debug.Log("valrevio UnityQuestChangeChanelTryAgain");
            }catch (Exception e) {
                Debug.Log("valrevio UnityQuestChangeChanelTryAgain with error:" + e.Message);
            }
        }

        /// <summary>
        /// 退出登录后回到主界面
        /// </summary>
        public void UnityExitHome()
        {
            try
            {
                // Same no-argument forwarding as the call above.
                pivotEngine.Call("unityExitHome");
                Debug.Log("valrevio unityExitHome:");
            }
            catch(Exception e)
            {
                Debug.Log("valrevio unityExitHome with error:" + e.Message);
            }
        }

        /// <summary>
        /// 获取主手柄  （测试E）
        /// </summary>
        private int GetMainControllerFromAndroid()
        {
            // Starts at 0 but is always overwritten, either by the Java value or by -1 in the
            // catch.
            int ctrlSetting = 0;
            // Any exception, such as a NullReferenceException from a failed init, gives -1.
            try{
                ctrlSetting = pivotEngine.Call<int>("unityQueryMainHand");
            }
            catch (Exception exp){
                Debug.LogError("Android Error: 'UnityQueryMainHand' :" +exp.Message);
                // -1 marks any failure, so callers can tell it apart from values the Java side
                // returns, as long as Java itself never returns -1.
                ctrlSetting = -1;
            }
            return ctrlSetting;
        }

        public MainCtrlSetting GetMainController(){
            int value = GetMainControllerFromAndroid();
            // C# allows casting any int to an enum, so after a failure this returns
            // (MainCtrlSetting)-1 even if no member has that value; callers should check the
            // result before switching on it.
            return (MainCtrlSetting)value;
        }

        /// <summary>
        /// 修改主手柄  （测试E）
        /// </summary>
        /// <param name="index"></param>
        private void UpdateMainControllerToAndroid(int index){
            // Same catch as the getter, so no exception reaches the caller.
            try{
                // The index is sent as an int, so the Java method must take an int parameter.
                pivotEngine.Call("unityUpdateMainHand",index);
            }
            catch (Exception exp){
                Debug.LogError(exp.Message);
            }
        }

        /// <summary>
        /// 修改主手柄  （测试E）
        /// </summary>
        /// <param name="ctrlSetting"></param>
        public void UpdateMainController(MainCtrlSetting ctrlSetting){
            // Converts the enum to its underlying number; a member whose value is 2 is sent as 2.
            UpdateMainControllerToAndroid((int)ctrlSetting);
        }

        /// <summary>
        /// 当前渠道前后固件升级（测试F）
        /// </summary>
        public void unityStartHardWareUpdate()
        {
            try{
                // Starts the update with no arguments; progress and results are read with the
                // three getters that follow.
                pivotEngine.Call("unityStartHardWareUpdate");
                Debug.Log("valrevio unityStartHardWareUpdate");
            }catch (Exception e){
                Debug.Log("valrevio unityStartHardWareUpdate with error:" + e.Message);
            }
        }

        /// <summary>
        /// 固件升级进度（测试F）
        /// </summary>
        /// <param name="model"></param>
        public int unityGetUpdatePercent(int model) {
            try {
                // The log is written before the call, so it appears even when the call then fails.
                Debug.Log("valrevio unityGetUpdatePercent");
                return pivotEngine.Call<int>("unityGetUpdatePercent",model);
            }
            catch (Exception e){
                Debug.Log("valrevio unityGetUpdatePercent with error:" + e.Message);
                // A failure returns 0, which callers cannot tell apart from a real 0 percent.
                return 0;
            }
        }

        /// <summary>
        /// 固件升级结果（测试F）
        /// </summary>
        /// <param name="model"></param>
        public bool unityGetUpdateResult(int model)
        {
            try
            {
                Debug.Log("valrevio unityGetUpdateResult");
                // model is passed through as an int; a failure returns false, the same as a
                // reported failed update.
                return pivotEngine.Call<bool>("unityGetUpdateResult",model);
            }
            catch(Exception e){
                Debug.Log("valrevio unityGetUpdatePercent with error:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// 三个固件升级总结果（测试F）
        /// </summary>
        public bool unityGetFinalResult()
        {
            try
            {
                Debug.Log("valrevio unityGetFinalResult");
                // false covers both a failed call and a false result from Java.
                return pivotEngine.Call<bool>("unityGetFinalResult");
            }catch(Exception e){
                Debug.Log("valrevio unityGetFinalResult with error:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// 获取设备电量（测试F）
        /// </summary>
        public int unityGetPhonePower()
        {
            try
            {
                Debug.Log("valrevio unityGetPhonePower");
                // Returns the Java int as is; a failed call gives 0, which looks the same as a
                // reported level of 0.
                return pivotEngine.Call<int>("unityGetPhonePower");
            }catch(Exception e){
                Debug.Log("valrevio unityGetPhonePower with error:" + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 净网 （测试F）
        /// </summary>
        public void unityEnterNetUtils()
        {
            try
            {
                Debug.Log("valrevio unityEnterNetUtils");
                // Always sends the fixed string "1" as the only argument; callers cannot pass a
                // different value.
                pivotEngine.Call("unityEnterNetUtils","1");
            }
            catch (Exception e)
            {
                Debug.Log("valrevio unityEnterNetUtils with error:" + e.Message);
            }
        }
    }
