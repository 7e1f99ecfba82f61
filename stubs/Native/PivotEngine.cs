// Stand-in for the native Android side's PivotEngine (the launcher's Java engine), answering the bridge VALREVIOAndroidMethodManager.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace com.obtavex.galvafen.unityjar.engine
{
    public class PivotEngine
    {
        public static PivotEngine Instance = new PivotEngine();

        // State the host sets.
        public string discoveredPcList = "{\"pcInfoList\":[]}";
        public string gameList = "{\"pcGameInfoList\":[]}";
        public string wifiSsid = "HomeWifi";
        public string wifiFrequency = "5G";
        public string deviceName = "VR-Headset";
        public string appVersion = "1.0.0";
        public string qudao = "VALREVIO";
        public string displayLanguage = "zh";
        public int phonePower = 80;
        public string cardboardHmdList;
        public int mainHand;
        public int updatePercent;
        public bool updateResult;
        public bool finalResult;
        public string hotFixDownloadReceived;
        public string hotFixUpdateExplain;
        public string test1;
        public string test2;
        public string test3;

        // When true every method throws, as a failing native side would.
        public bool fail;

        // Requests recorded.
        public string connectedPcIp;
        public string connectedPcName;
        public int connectedPcPort;
        public string trackingCenter;
        public string startedGame;
        public string startedGameUrl;
        public string stoppedGame;
        public List<string> requests = new List<string>();

        private PivotEngine()
        {
        }

        public static PivotEngine getInstance(object activity)
        {
            return Instance;
        }

        // Restores the defaults of a fresh start: no PC found or connected, nothing requested.
        public void Reset()
        {
            PivotEngine fresh = new PivotEngine();
            foreach (FieldInfo field in typeof(PivotEngine).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                field.SetValue(this, field.GetValue(fresh));
            }
        }

        public void requestConnectPc(string ip, int port, string name)
        {
            Request("requestConnectPc", ip, port, name);
            connectedPcIp = ip;
            connectedPcPort = port;
            connectedPcName = name;
        }

        public void requestDisConnectPc(string ip, int port)
        {
            Request("requestDisConnectPc", ip, port);
            connectedPcIp = null;
            connectedPcPort = 0;
            connectedPcName = null;
        }

        public void requestStartGame(string key, string url)
        {
            Request("requestStartGame", key, url);
            startedGame = key;
            startedGameUrl = url;
        }

        public void requestStopGame(string key)
        {
            Request("requestStopGame", key);
            stoppedGame = key;
        }

        public void returnLauncher()
        {
            Request("returnLauncher");
        }

        public void requestFreshGameList()
        {
            Request("requestFreshGameList");
        }

        public void requestReStartApp()
        {
            Request("requestReStartApp");
        }

        public void requestSetHmdTrackingCenter(string json)
        {
            Request("requestSetHmdTrackingCenter", json);
            trackingCenter = json;
        }

        public void unityQuestChangeChanelTryAgain()
        {
            Request("unityQuestChangeChanelTryAgain");
        }

        public void unityExitHome()
        {
            Request("unityExitHome");
        }

        public void unityUpdateMainHand(int hand)
        {
            Request("unityUpdateMainHand", hand);
            mainHand = hand;
        }

        public void unityStartHardWareUpdate()
        {
            Request("unityStartHardWareUpdate");
        }

        public void unityEnterNetUtils(string value)
        {
            Request("unityEnterNetUtils", value);
        }

        public string unityGetConnectWifiSsid()
        {
            return Answer(wifiSsid);
        }

        public string unityGetDeviceName()
        {
            return Answer(deviceName);
        }

        public string unityGetGameList()
        {
            return Answer(gameList);
        }

        public string unityGetDiscovedPcList()
        {
            return Answer(discoveredPcList);
        }

        public string unityGetAppVersion()
        {
            return Answer(appVersion);
        }

        public string unityTEST1()
        {
            return Answer(test1);
        }

        public string unityTEST2()
        {
            return Answer(test2);
        }

        public string unityTEST3()
        {
            return Answer(test3);
        }

        public string unityGetWifiFrequency()
        {
            return Answer(wifiFrequency);
        }

        public string unityCurrentConnectPCName()
        {
            return Answer(connectedPcName);
        }

        public string unityCurrentConnectIP()
        {
            return Answer(connectedPcIp);
        }

        public string unityGetQudao()
        {
            return Answer(qudao);
        }

        public string unityGetDisplayLanguage()
        {
            return Answer(displayLanguage);
        }

        public string unityGetHotFixDownloadReceived()
        {
            return Answer(hotFixDownloadReceived);
        }

        public string unityGetHotFixUpdateExplain()
        {
            return Answer(hotFixUpdateExplain);
        }

        public string unityGetCardboardHmdList()
        {
            return Answer(cardboardHmdList);
        }

        public int unityQueryMainHand()
        {
            return Answer(mainHand);
        }

        public int unityGetUpdatePercent(int model)
        {
            return Answer(updatePercent);
        }

        public bool unityGetUpdateResult(int model)
        {
            return Answer(updateResult);
        }

        public bool unityGetFinalResult()
        {
            return Answer(finalResult);
        }

        public int unityGetPhonePower()
        {
            return Answer(phonePower);
        }

        private T Answer<T>(T value)
        {
            CheckFail();
            return value;
        }

        private void Request(string method, params object[] args)
        {
            CheckFail();
            requests.Add(method + "(" + string.Join(", ", args) + ")");
        }

        private void CheckFail()
        {
            if (fail)
            {
                throw new InvalidOperationException("PivotEngine: the native side failed");
            }
        }
    }
}
