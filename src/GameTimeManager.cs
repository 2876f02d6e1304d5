/*
 * Estimates the current server time without asking the server again. SetServerTime stores a parsed
 * server timestamp together with the realtimeSinceStartup value at that moment, and Local_Time
 * adds the real seconds elapsed since then. Once a time is set, Update pings the server through
 * NetControl each time the clock passes CONNECT_TO_SERVER_TIME. The shared instance comes from the
 * Net_Control object or is set in Start. GetIntervalTimeStr renders a span in the largest unit
 * whose label is not empty.
 */
using UnityEngine;
using System;

public class GameTimeManager : MonoBehaviour {
    private static GameTimeManager sInstance;
    private DateTime Server_Time;
    private float offect_time;
    public static DateTime NullTime = DateTime.Parse("1900-01-01 00:00:00");

    public static GameTimeManager instance {
        get {
            if (sInstance == null) {
                GameObject netControlObject;
                netControlObject = GameObject.Find("Net_Control");

                if (netControlObject != null) {
                    sInstance = netControlObject.GetComponent<GameTimeManager>();
                }
            }
            return sInstance;
        }
    }

    public DateTime Local_Time {
        get {
            // realtimeSinceStartup ignores Time.timeScale, so the estimate keeps pace with real
            // time even when the game is slowed or paused.
            return this.Server_Time.AddSeconds((Time.realtimeSinceStartup - this.offect_time));
        }
    }

    void Start() {
        if (sInstance == null) {
            sInstance = gameObject.GetComponent<GameTimeManager>();
        }

        this.Server_Time = new DateTime();
        StartToConnect = false;
        offect_time = 0;
        clock = 0;
    }

    void Update() {
        if (StartToConnect ) {
            clock += Time.deltaTime;

            // The clock resets after each ping, so pings repeat about every CONNECT_TO_SERVER_TIME
            // seconds.
            if (clock > DogsGameDefines.CONNECT_TO_SERVER_TIME) {
                NetControl.instance.netbase.PingToServer();
                clock = 0;
            }          
        } 
    }

    public void SetServerTime(string str, System.Object class_type) {
        // Only a caller that is exactly a NetBase passes; any other caller is logged and leaves
        // the time unchanged.
        if (class_type.GetType() != typeof(NetBase)) {
            Debuger.Log("you can't change server time!!!!");
            return;
        }

        this.Server_Time = DateTime.Parse(str);
        this.offect_time = Time.realtimeSinceStartup;
        StartToConnect = true;
    }

    float clock = 0.0f;
    bool StartToConnect = false;

    public void CheckServerTime(string str) {
    }

    public static string GetIntervalTimeStr(DateTime fromTime, DateTime toTime, string dayName, string hourName, string minuteName, string secondName) {
        TimeSpan offset = toTime.Subtract(fromTime);
        if (offset.Days > 0 && dayName != string.Empty) {
            // Partial days round up: 1 day 2 hours gives 2 followed by dayName. A unit with an
            // empty label is skipped and the next smaller unit is tried.
            return string.Format("{0}{1}", offset.Days + ((offset.Hours > 0 || offset.Minutes > 0 || offset.Seconds > 0) ? 1: 0),
                dayName);
        }
        if (offset.Days > 0 || offset.Hours > 0) {
            if (hourName != string.Empty) {
                return string.Format("{0}{1}", offset.Days*24 + offset.Hours + ((offset.Minutes > 0 || offset.Seconds > 0) ? 1: 0),
                    hourName);
            }
        }
        if (offset.Days > 0 || offset.Hours > 0 || offset.Minutes > 0) {
            if (minuteName != string.Empty) {
                return string.Format("{0}{1}", (offset.Days*24 + offset.Hours)*60 + offset.Minutes + ((offset.Seconds > 0) ? 1: 0),
                    minuteName);
            }
        }
        if (offset.Days > 0 || offset.Hours > 0 || offset.Minutes > 0 || offset.Seconds > 0) {
            if (secondName != string.Empty) {
                // Seconds are exact, with no rounding.
                return string.Format("{0}{1}", ((offset.Days*24 + offset.Hours)*60 + offset.Minutes)*60 + offset.Seconds, secondName);
            }
        }
        // Reached when toTime is not after fromTime, or when every usable label is empty.
        return string.Empty;
    }
}
