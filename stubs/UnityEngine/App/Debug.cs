// Stand-in for the Unity engine: Debug, writing to the console (stderr).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// The context is ignored here; Unity uses it to point the message at that object in the
        /// editor.
        /// </summary>
        internal static void Write(LogType type, object message, Object context)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            Console.Error.WriteLine(prefix + text);
            Application.StandInLogged(text, type == LogType.Exception ? Environment.StackTrace : "", type);
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception, null); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception, context); }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }
}
