// Stand-in for the device share sheet plugin: a share is logged and finishes at once.
using UnityEngine;

public static class LCSocialShareUtil
{
    public enum Type { Any, Facebook, Twitter }
    public enum ActivityType { Other, Facebook, Twitter }

    static ActivityType lastActivity = ActivityType.Other;
    static bool completed;

    public static void Share(Type type, string text, string url)
    {
        Debug.Log("Share (" + type + "): " + text + " " + url);
        lastActivity = type == Type.Facebook ? ActivityType.Facebook : type == Type.Twitter ? ActivityType.Twitter : ActivityType.Other;
        completed = true;
    }

    public static bool ShareIsFinish() { return true; }
    public static bool ShareIsCompleted() { return completed; }
    public static ActivityType ShareGetActivityType() { return lastActivity; }
}
