/*
 * Analytics event for a login, carrying the user id, signup type, a UTC creation timestamp and
 * PellaRoStatus. All values are set once in the constructor.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Account
{
    public class LoggedInAnalyticEvent : IAnalyticSingleEvent
    {
        public LoggedInAnalyticEvent(string userId, string signupType, DateTime utcCreateTimestamp, string pellaRoStatus)
        {
            UserId = userId;
            SignupType = signupType;
            UtcCreateTimestamp = utcCreateTimestamp;
            PellaRoStatus = pellaRoStatus;
        }

        public string UserId { get; }
        public string SignupType { get; }
        public DateTime UtcCreateTimestamp { get; }
        public string PellaRoStatus { get; }
    }
}
