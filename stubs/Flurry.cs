// Stand-in for Analytics, the Flurry analytics plugin: sessions and events are printed, and
// nothing is sent.
using System;

namespace Analytics
{
    public class MonoSingleton<T> where T : class, new()
    {
        static T instance;
        public static T Instance => instance ?? (instance = new T());
    }

    public class Flurry : MonoSingleton<Flurry>
    {
        public void StartSession(string iOSApiKey, string androidApiKey) { Console.WriteLine("[Flurry] session started with iOS key " + iOSApiKey + " and Android key " + androidApiKey); }
        /// <summary>
        /// Events are only printed here, while the real Flurry plugin sends them to Flurry.
        /// </summary>
        public void LogEvent(string eventName) { Console.WriteLine("[Flurry] event " + eventName); }
        public void BeginLogEvent(string eventName) { Console.WriteLine("[Flurry] timed event begun " + eventName); }
        public void EndLogEvent(string eventName) { Console.WriteLine("[Flurry] timed event ended " + eventName); }
    }
}
