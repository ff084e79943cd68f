/*
 * Resolves time zones for the domain and is exported as ITimeZoneInfoProvider. The New York zone
 * is looked up by its IANA id once, through a Lazy. When the system lacks that id, it falls back
 * to a serialized rule string. A static lookup wrapper logs failures with the current stack trace
 * and then rethrows them.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain
{
    [Export(typeof(ITimeZoneInfoProvider))]
    public sealed class TimeZoneInfoProvider : ITimeZoneInfoProvider
    {
        const string SerializedNewYorkTimeZone = "America/New_York;-300;America/New_York;EST;EDT;[01:01:0001;12:31:2006;60;[0;02:00:00;4;1;0;];[0;02:00:00;10;5;0;];][01:01:2007;12:31:9999;60;[0;02:00:00;3;2;0;];[0;02:00:00;11;1;0;];];";
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TimeZoneInfoProvider");
        
        public string LocalComputerTimeZone => TimeZone.CurrentTimeZone.StandardName;
        /// <summary>
        /// A Lazy built from a factory caches its first outcome, including any exception the
        /// factory throws, and later reads of Value rethrow that exception.
        /// </summary>
        public static readonly Lazy<TimeZoneInfo> NewYorkTimeZoneLazy = new Lazy<TimeZoneInfo>(GetEstOrNewYorkTimeZone);

        private static TimeZoneInfo GetEstOrNewYorkTimeZone()
        {
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
            }
            catch (TimeZoneNotFoundException)
            {
                // Only a missing id reaches this fallback, and other exceptions from the system
                // lookup pass out unlogged.
                try
                {
                    return TimeZoneInfo.FromSerializedString(SerializedNewYorkTimeZone);
                }
                catch (Exception e)
                {
                    _logger.Warn(e, $"GetEstOrNewYorkTimeZone failed for {nameof(SerializedNewYorkTimeZone)}. Stacktrace: {Environment.StackTrace}");
                    throw;
                }
            }
        }
        
        public static TimeZoneInfo FindSystemTimeZoneById(string id)
        {
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(id);
            }
            catch (Exception e)
            {
                _logger.Warn(e, $"{nameof(FindSystemTimeZoneById)} failed for id: {id}. Stacktrace: {Environment.StackTrace}");
                throw;
            }
        }
    }
}
