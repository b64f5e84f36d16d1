// Stand-in for UnityEngine.Debug (engine not available here): log lines go to standard output,
// warnings and errors with a prefix.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(Text(message));
        }

        public static void LogWarning(object message)
        {
            Console.Out.WriteLine("[warning] " + Text(message));
        }

        public static void LogError(object message)
        {
            Console.Out.WriteLine("[error] " + Text(message));
        }

        public static void LogException(Exception exception)
        {
            Console.Out.WriteLine("[exception] " + exception);
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
