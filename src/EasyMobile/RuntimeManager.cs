/*
 * Starts the plugin's shared runtime once per play session: it initializes the runtime helper,
 * builds one persistent game object that carries a lifecycle component plus each feature component
 * whose module setting is on, and records the first-launch time in storage. Later calls to Init
 * return at once, and the stored time can be read back at any point.
 */
using System;
using UnityEngine;
using EasyMobile.Internal;

namespace EasyMobile
{
    /// <summary>
    /// Runtime system used by all native features in this plugin. Contains helpers for
    /// time-consuming operations, mobile input, etc. This manager creates a "persistent"
    /// (a.k.a. "singleton") game object which other features/plugins can depend on.
    /// Call the <c>Init()</c> method to start it.
    /// </summary>
    public static class RuntimeManager
    {
        const string APP_INSTALLATION_TIMESTAMP_PPKEY = "EM_APP_INSTALLATION_TIMESTAMP";
        /// <summary>
        /// Set only at the end of a completed Init, so a call made outside play mode leaves it
        /// false and a later call can still initialize.
        /// </summary>
        static bool mIsInitialized = false;

        public static void Init()
        {
            if (mIsInitialized)
            {
                return;
            }

            // Outside play mode nothing is created, so an editor-time call spawns no game object
            // in the scene.
            if (!Application.isPlaying)
            {
                return;
            }

            RuntimeHelper.Init();
            GameObject runtimeManagerGO = new GameObject("EasyMobile");
            Configure(runtimeManagerGO);

            // GetTime falls back to the Unix epoch when nothing is stored, so an epoch result
            // means no timestamp was ever saved; the current time is then written once and kept on
            // every later launch.
            if (StorageUtil.GetTime(APP_INSTALLATION_TIMESTAMP_PPKEY, Util.UnixEpoch) == Util.UnixEpoch)    // This is the first time launching the app
                StorageUtil.SetTime(APP_INSTALLATION_TIMESTAMP_PPKEY, DateTime.Now);

            mIsInitialized = true;
            Debug.Log("Easy Mobile runtime has been initialized.");
        }

        public static bool IsInitialized()
        {
            return mIsInitialized;
        }

        /// <summary>
        /// Gets the timestamp when this application was installed.
        /// </summary>
        /// <returns>The app installation timestamp.</returns>
        public static DateTime GetAppInstallationTimestamp()
        {
            // Returns the Unix epoch if Init has never stored a timestamp.
            return StorageUtil.GetTime(APP_INSTALLATION_TIMESTAMP_PPKEY, Util.UnixEpoch);
        }

        /// Debug.Log sometimes triggers unexpected behaviour with IL2CPP. This is mostly noticed in iOS/tvOS OAuth flow.
        public static void EnableUnityDebugLog(bool isEnabled)
        {
            // Switches the global Unity logger, so it silences every Debug.Log call, including the
            // one Init makes.
            Debug.unityLogger.logEnabled = isEnabled;
        }

        /// <summary>
        /// DontDestroyOnLoad keeps the object, and so every component added here, alive across
        /// scene loads; feature components are attached only for modules enabled in the settings,
        /// after the lifecycle component.
        /// </summary>
        private static void Configure(GameObject goRuntime)
        {            
            // Persist the GO
            UnityEngine.Object.DontDestroyOnLoad(goRuntime);

            // Add the AppLifeCycleManager
            goRuntime.AddComponent<AppLifecycleManager>();

            // Add all feature managers
            if (EM_Settings.IsAdModuleEnable)
                goRuntime.AddComponent<Advertising>();

            if (EM_Settings.IsIAPModuleEnable)
                goRuntime.AddComponent<InAppPurchasing>();

            if (EM_Settings.IsGameServicesModuleEnable)
                goRuntime.AddComponent<GameServices>();

            if (EM_Settings.IsNotificationsModuleEnable)
                goRuntime.AddComponent<Notifications>();
        }
    }
}
