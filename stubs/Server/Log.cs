// Stand-in server (stubs/Server): its console log.
using System;

namespace Server
{
    public static class Log
    {
        public static bool Quiet { get; set; }

        public static void Line(string text)
        {
            if (!Quiet)
            {
                Console.WriteLine($"{DateTime.UtcNow:HH:mm:ss.fff} {text}");
            }
        }
    }
}
