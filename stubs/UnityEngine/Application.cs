// Stand-in for Unity's Application and Debug: paths, platform and a log that goes to the console.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        Android,
        IPhonePlayer,
        LinuxPlayer
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = ".";
        /// <summary>
        /// These are fixed values here, whereas Unity reports the running platform, whether the
        /// editor is running and the version from the player settings.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static string version { get { return "1.0"; } }
        public static int targetFrameRate = 30;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Log(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            // The stack trace passed on is always empty; Unity passes the logged message's trace.
            logMessageReceived?.Invoke(text, "", type);
        }

        public static void Quit()
        {
            // Only OnApplicationQuit is sent; outside the editor Unity also ends the player.
            Engine.Quit();
        }

        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        /// <summary>No device: answers on the next frame as one whose user has not authorised
        /// tracking (a zero identifier, tracking off, no error).</summary>
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
        {
            Engine.After(0f, () => delegateMethod("00000000-0000-0000-0000-000000000000", false, ""));
            return true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message, LogType.Log); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Application.Log(message, LogType.Warning); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Application.Log(message, LogType.Error); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void LogException(Exception e) { Application.Log(e, LogType.Exception); }
    }
}
