// Stands in for the Android local-notification plugin (a Java bridge in the device build).
// There is no device here: scheduled notifications are kept in a table until cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.Core.Common
{
    /// <summary>
    /// Keeps scheduled notifications in a table keyed by id; scheduling again with the same id
    /// replaces the earlier entry, and cancelling removes it.
    /// </summary>
    public static class LocalNotification
    {
        public enum NotificationExecuteMode
        {
            Inexact = 0,
            Exact = 1,
            ExactAndAllowWhileIdle = 2
        }

        /// <summary>
        /// One pending notification: its fire time is computed once from the local clock when it is
        /// scheduled, and RepeatSeconds is 0 for a one-shot.
        /// </summary>
        private sealed class Scheduled
        {
            public int ID;
            public DateTime FireTime;
            public long RepeatSeconds;
            public string Title;
            public string Message;
        }

        /// <summary>
        /// Shared by all callers, so every read and write takes a lock on the dictionary itself.
        /// </summary>
        private static readonly Dictionary<int, Scheduled> sScheduled = new Dictionary<int, Scheduled>();

        /// <summary>
        /// Colour, sound, vibration, lights, icon and execute mode are accepted but not stored;
        /// only id, delay, title and message reach the table.
        /// </summary>
        public static void SendNotification(int id, long delaySeconds, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
        {
            Schedule(id, delaySeconds, 0, title, message);
        }

        public static void SendRepeatingNotification(int id, long delaySeconds, long repeatSeconds, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
        {
            Schedule(id, delaySeconds, repeatSeconds, title, message);
        }

        public static void CancelNotification(int id)
        {
            lock (sScheduled)
            {
                // Removing an id that is not in the table does nothing.
                sScheduled.Remove(id);
            }
        }

        private static void Schedule(int id, long delaySeconds, long repeatSeconds, string title, string message)
        {
            lock (sScheduled)
            {
                sScheduled[id] = new Scheduled
                {
                    ID = id,
                    FireTime = DateTime.Now.AddSeconds(delaySeconds),
                    RepeatSeconds = repeatSeconds,
                    Title = title,
                    Message = message
                };
            }
        }
    }
}
