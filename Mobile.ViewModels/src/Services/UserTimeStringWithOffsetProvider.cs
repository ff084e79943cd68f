using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Time;
using Mobile.ViewModels.Services.UserTimeOffset;

namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// A UTC time shown in the user's time zone with the offset after it, e.g. "14:05 (UTC+03:00)".
    /// The offset is always known, so the provider is ready from the start.
    /// </summary>
    public class UserTimeStringWithOffsetProvider : ReadyStatusProviderBase, IUserTimeStringWithOffsetProvider
    {
        private readonly IUserTimeService _userTimeService;
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;

        public UserTimeStringWithOffsetProvider(IUserTimeService userTimeService, IUserOffsetPostfixService userOffsetPostfixService)
        {
            _userTimeService = userTimeService;
            _userOffsetPostfixService = userOffsetPostfixService;
            InitializeIsReadyWithoutTriggeringEvents(true);
        }

        public string Get(DateTime utcDateTime, string format)
        {
            return _userOffsetPostfixService.AddOffsetPostfix(_userTimeService.UtcToUserTime(utcDateTime), format);
        }
    }
}
