/*
 * Queues house-ad impression and click records and posts them as forms to a log server. Callers
 * add records through AddImpressionData and AddClicksData, and SendData flushes both queues every
 * two minutes once StartPeriodicalDataSend has run, and whenever the app pauses or quits. Each
 * queue has its own in-flight flag and attempt counter, so SendData starts no second upload for a
 * queue while one is running. A failed upload is retried until three attempts have failed, and
 * records leave a queue only after a successful post.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class HouseAdsTrackingServerInterface : Singleton<HouseAdsTrackingServerInterface>
{
    /// <summary>
    /// One queued event: the seconds since Epoch when it was recorded, the slot reference, and the
    /// slot's update time as text.
    /// </summary>
    struct AdTrackingDataContainer
    {
        public double time;
        public string slotUpdated;
        public string slotRef;
    }

    List<AdTrackingDataContainer> impressionsData = new List<AdTrackingDataContainer>();
    List<AdTrackingDataContainer> clicksData = new List<AdTrackingDataContainer>();
    public static bool shouldTrack = false;

    /// <summary>
    /// True from the start of an impression upload until it succeeds or its third attempt fails;
    /// while true, SendData skips the impression queue.
    /// </summary>
    bool sendingImpressionDataStatus = false;
    int sendingImpressionsAttempt = 0;
    bool sendingClickDataStatus = false;
    int sendingClicksAttempt = 0;

    const bool ServerDebug = false;
    const bool ServerDebugErrors = true;

    /// <summary>The log server; the host may point it elsewhere.</summary>
    public static string houseAdLogURL = "http://dalog.ixnono.example:2095/";

    private const string iOSAppID = "YOUR_IOS_APP_ID";

    static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public void Init()
    {
        gameObject.name = "House Ads Tracking Server Interface";
    }

    public void AddImpressionData(string slotRef, int updateTime)
    {
        AdTrackingDataContainer data = new AdTrackingDataContainer();
        
        data.time = (DateTime.Now - Epoch).TotalSeconds;
        data.slotRef = slotRef;
        data.slotUpdated = updateTime.ToString();
        impressionsData.Add(data);
    }

    public void AddClicksData(string slotRef, int updateTime)
    {
        AdTrackingDataContainer data = new AdTrackingDataContainer();

        data.time = (DateTime.Now - Epoch).TotalSeconds;
        data.slotRef = slotRef;
        data.slotUpdated = updateTime.ToString();
        clicksData.Add(data);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
            SendData();
        }
    }

    void OnApplicationQuit()
    {
        SendData();
    }

    public void StartPeriodicalDataSend()
    {
        StartCoroutine(SendDataPeriodically());
    }

    IEnumerator SendDataPeriodically()
    {
        while (true)
        {
            // Two minutes between flushes; the loop runs until the component's coroutines stop or
            // it is destroyed.
            yield return new WaitForSeconds(2 * 60f);
            SendData();
        }
    }

    void SendData()
    {
        if (!sendingImpressionDataStatus && impressionsData.Count > 0)
        {
            // The flag is set before the coroutine starts, so a pause or timer tick during the
            // request does not start a second post of the same records.
            sendingImpressionDataStatus = true;
            StartCoroutine(IeSendData(houseAdLogURL + "log/impression", sendingImpressionDataStatus, impressionsData, ImpressionsResponce));
        }
        if (!sendingClickDataStatus && clicksData.Count > 0)
        {
            sendingClickDataStatus = true;
            StartCoroutine(IeSendData(houseAdLogURL + "log/click", sendingClickDataStatus, clicksData, ClicksResponce));
        }
    }

    delegate void SendingDataResponce(bool success, int sentCount);

    /// <summary>
    /// Success drops the sent records; failure retries at once until three attempts have failed,
    /// then clears the flag and keeps every record for a later SendData.
    /// </summary>
    void ImpressionsResponce(bool success, int sentCount)
    {
        if (success == true)
        {
            // Only the records that went out in the form; those queued while it was in flight stay.
            impressionsData.RemoveRange(0, sentCount);
            sendingImpressionsAttempt = 0;
            sendingImpressionDataStatus = false;
        }
        else
        {
            sendingImpressionsAttempt++;
            if (sendingImpressionsAttempt >= 3)
            {
                sendingImpressionDataStatus = false;
                sendingImpressionsAttempt = 0;
            }
            else
            {
                StartCoroutine(IeSendData(houseAdLogURL + "log/impression", sendingImpressionDataStatus, impressionsData, ImpressionsResponce));
            }
        }
    }

    /// <summary>
    /// Same success and retry rules as ImpressionsResponce, applied to the click queue and its own
    /// counter and flag.
    /// </summary>
    void ClicksResponce(bool success, int sentCount)
    {
        if (success == true)
        {
            clicksData.RemoveRange(0, sentCount);
            sendingClicksAttempt = 0;
            sendingClickDataStatus = false;
        }
        else
        {
            sendingClicksAttempt++;
            if (sendingClicksAttempt >= 3)
            {
                sendingClickDataStatus = false;
                sendingClicksAttempt = 0;
            }
            else
            {
                StartCoroutine(IeSendData(houseAdLogURL + "log/click", sendingClickDataStatus, clicksData, ClicksResponce));
            }
        }
    }

    IEnumerator IeSendData(string url, bool sendingStatus, List<AdTrackingDataContainer> dataList, SendingDataResponce response)
    {
        double now = (DateTime.Now - Epoch).TotalSeconds;
        
        WWWForm sendData = new WWWForm();
		sendData.AddField("i", "53");
        // Count is taken before the request yields; e.g. 5 records sent and 2 queued during the
        // post leave exactly those 2 after RemoveRange(0, 5).
        int sentCount = dataList.Count;
        foreach (AdTrackingDataContainer adTrackingData in dataList)
        {
            // Each record sends its age at send time in whole seconds, truncated; e.g. a record
            // queued 90.7 s earlier sends 90.
            int timeSinceRequest = (int)(now - adTrackingData.time);
            
            // The [] suffix makes the three fields parallel arrays with one entry per record, in
            // queue order.
            sendData.AddField("r[]", adTrackingData.slotRef);
            sendData.AddField("t[]", timeSinceRequest);
            sendData.AddField("u[]", adTrackingData.slotUpdated);
        }

        WWW request = new WWW(url, sendData);

        yield return request;

        // Any non-empty error counts as failure; the response body is not read.
        bool success = string.IsNullOrEmpty(request.error);
        
        response(success, sentCount);
    }
}
