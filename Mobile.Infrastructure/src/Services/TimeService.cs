/*
 * Exposes server time from the server date-time repository. The repository is also passed to the
 * ReadyStatusWrapper base. Each value is null while the repository has no current time.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Time;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] {typeof(ITimeService)})]
    public class TimeService : ReadyStatusWrapper, ITimeService
    {
        private readonly IServerDateTimeRepository _serverDateTimeRepository;

        public TimeService(IServerDateTimeRepository serverDateTimeRepository) : base(serverDateTimeRepository)
        {
            _serverDateTimeRepository = serverDateTimeRepository;
        }

        // Seven days after the server's UTC now; null when the server time is unknown.
        public DateTime? Future => ServerUtcNow?.AddDays(7);
        public DateTime? ServerUtcNow => _serverDateTimeRepository.Now;

        public DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo targetTimeZone)
        {
            // The time zone result is built from the UTC value; with no server time it is null,
            // not a local-clock fallback.
            return ServerUtcNow != null ? DateTimeWithTimeZone.CreateFromUtc(ServerUtcNow.Value, targetTimeZone) : (DateTimeWithTimeZone?)null;
        }
    }
}
