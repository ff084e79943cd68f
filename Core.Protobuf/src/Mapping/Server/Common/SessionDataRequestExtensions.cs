/*
 * Extension methods turn a DateTime into Unix milliseconds and store it in the matching timestamp
 * field of either session data request type. All six setters share one private conversion.
 */
using System;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Mapping.Server.Common
{
    /// <summary>
    /// Writes the session start times of the session data requests as Unix milliseconds.
    /// </summary>
    public static class SessionDataRequestExtensions
    {
        public static void SetAppStartTimestamp(this ProtoSessionDataReq request, DateTime time) => request.AppStartTimestamp = ToMilliseconds(time);

        public static void SetUnauthSessionStart(this ProtoSessionDataReq request, DateTime time) => request.UnauthSessionStartTimestamp = ToMilliseconds(time);

        public static void SetAuthSessionStart(this ProtoSessionDataReq request, DateTime time) => request.AuthSessionStartTimestamp = ToMilliseconds(time);

        public static void SetAppStartTimestamp(this ProtoCIDSessionDataReq request, DateTime time) => request.AppStartTimestamp = ToMilliseconds(time);

        public static void SetUnauthSessionStart(this ProtoCIDSessionDataReq request, DateTime time) => request.UnauthSessionStartTimestamp = ToMilliseconds(time);

        public static void SetAuthSessionStart(this ProtoCIDSessionDataReq request, DateTime time) => request.AuthSessionStartTimestamp = ToMilliseconds(time);

        /// <summary>
        /// ToUniversalTime treats Local and Unspecified kinds as local time and leaves Utc
        /// unchanged, so pass Utc values to avoid a shift; the resulting offset is zero. Example:
        /// 1970-01-01 00:00:01 UTC gives 1000.
        /// </summary>
        private static long ToMilliseconds(DateTime time) => new DateTimeOffset(time.ToUniversalTime()).ToUnixTimeMilliseconds();
    }
}
