/*
 * Stand-in for the Android local-notification plug-in, not the plug-in itself: the phone's
 * notification is printed as a line on standard output and kept in Sent for a check to read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode
    {
        Inexact
    }

    public static readonly List<string> Sent = new List<string>();

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
    {
        string line = "notification " + id + " in " + delay + " s: " + title + " " + message;
        Console.WriteLine(line);
        Sent.Add(line);
    }
}
