/*
 * A data holder for one local notification: texts, badge, delay in seconds, vibration and a
 * quiet-hours window. Derived properties expose a cached vibration array and whether the fire time
 * falls in quiet hours.
 */
using System;
using System.Collections.Generic;
using Area730.Notifications;

public class LocalNotificationDefinition
{
    public int id;
    public string title;
    public string body;
    public string ticker;
    public string action;
    public string colorIcon;
    public string silhouetteIcon;
    public int badgeNumber;
    public double delay;
    public string sound;

    public List<long> vibratePattern;
    public Dictionary<string, string> info;
    public string color = "#07969e";

    public LocalNotificationType type;

    /// <summary>
    /// Quiet hours are seconds after midnight, here 82800 to 28800, a window that wraps past
    /// midnight.
    /// </summary>
    public int silentStartTime = 23 * 3600; // default 23:00
    public int silentEndTime = 8 * 3600; // default 8.00

    private long[] parsedVibratePattern;
    /// <summary>
    /// Built once and cached, so later changes to vibratePattern are not seen. A null or empty list
    /// yields a one-element array holding 0.
    /// </summary>
    public long[] VibratePattern {
        get {
            if(parsedVibratePattern == null) {
                if(vibratePattern == null || vibratePattern.Count == 0) {
                    parsedVibratePattern = new long[1];
                } else {
                    parsedVibratePattern = vibratePattern.ToArray();
                }
                    
            }
            return parsedVibratePattern;
        }
    }

    public double Delay {
        get {
            return delay;
        }
    }


    /// <summary>
    /// Takes the local wall-clock time at now plus Delay, as seconds after midnight. A window with
    /// end after start is tested inside; otherwise it wraps midnight. With the defaults, a fire
    /// time of 02:00 (7200) is silent, and both bounds are exclusive, so exactly 23:00:00 is not.
    /// </summary>
    public bool Silent {
        get {
            DateTime delayTime = DateTime.Now.AddSeconds(Delay);
            int silentTestTime = delayTime.Hour * 3600 + delayTime.Minute * 60 + delayTime.Second;

            if (silentEndTime > silentStartTime) {
                return (silentTestTime < silentEndTime) && (silentTestTime > silentStartTime);
            } else {
                return silentTestTime < silentEndTime || silentTestTime > silentStartTime;
            }
        }
    }
}
