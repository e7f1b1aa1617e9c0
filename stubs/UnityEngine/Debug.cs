// Stand-in for Unity's Debug: each Log/LogWarning/LogError call appends one line to EngineHost.Log.
namespace UnityEngine
{
    public static class Debug
    {
        static string Text(object message) => message == null ? "Null" : message.ToString();
        public static void Log(object message) { EngineHost.Log.Add(Text(message)); }
        public static void LogWarning(object message) { EngineHost.Log.Add("Warning: " + Text(message)); }
        public static void LogError(object message) { EngineHost.Log.Add("Error: " + Text(message)); }
    }
}
