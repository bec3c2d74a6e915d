// Stand-in for the EasyMobile plug-in's runtime parts that RuntimeManager calls: settings, storage, helpers and the module components (ads, billing, game services and notifications are not rebuilt).
using System;
using System.Globalization;
using UnityEngine;

namespace EasyMobile
{
    /// <summary>Which modules the app uses; all off unless switched on.</summary>
    public static class EM_Settings
    {
        public static bool IsAdModuleEnable { get; set; }
        public static bool IsIAPModuleEnable { get; set; }
        public static bool IsGameServicesModuleEnable { get; set; }
        public static bool IsNotificationsModuleEnable { get; set; }
    }

    public class AppLifecycleManager : MonoBehaviour { }

    /// <summary>The ad service is not rebuilt: a plain component.</summary>
    public class Advertising : MonoBehaviour { }

    /// <summary>The billing service is not rebuilt: a plain component.</summary>
    public class InAppPurchasing : MonoBehaviour { }

    /// <summary>The sign-in service is not rebuilt: a plain component.</summary>
    public class GameServices : MonoBehaviour { }

    public class Notifications : MonoBehaviour { }
}

namespace EasyMobile.Internal
{
    public static class RuntimeHelper
    {
        static GameObject helper;

        /// <summary>Makes the helper object that lives for the whole run, once.</summary>
        public static void Init()
        {
            if (helper != null) return;
            helper = new GameObject("RuntimeHelper");
            UnityEngine.Object.DontDestroyOnLoad(helper);
        }
    }

    public static class Util
    {
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }

    /// <summary>Times kept in PlayerPrefs.</summary>
    public static class StorageUtil
    {
        public static DateTime GetTime(string key, DateTime defaultTime)
        {
            string stored = PlayerPrefs.GetString(key, "");
            return long.TryParse(stored, NumberStyles.Integer, CultureInfo.InvariantCulture, out long binary) ? DateTime.FromBinary(binary) : defaultTime;
        }

        public static void SetTime(string key, DateTime time)
        {
            PlayerPrefs.SetString(key, time.ToBinary().ToString(CultureInfo.InvariantCulture));
        }
    }
}
