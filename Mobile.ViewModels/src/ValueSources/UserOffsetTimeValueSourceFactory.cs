/*
 * Builds user-offset time sources from a UTC time and the shared offset service. The result is
 * either a bare per-dependency source or one already wrapped as a thread-safe view model.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.ValueSources
{
    [Export(typeof(IUserOffsetTimeValueSourceFactory))]
    public class UserOffsetTimeValueSourceFactory : IUserOffsetTimeValueSourceFactory
    {
        private readonly IUserTimeOffsetService _userTimeOffsetService;

        public UserOffsetTimeValueSourceFactory(IUserTimeOffsetService userTimeOffsetService)
        {
            _userTimeOffsetService = userTimeOffsetService;
        }

        public IThreadSafeValueSourceViewModel<DateTime?> CreateViewModel(DateTime? utcDateTime)
        {
            // Because the source is per-dependency, ToThreadSafeViewModel picks the disposing
            // variant, so disposing the view model disposes the time source too.
            return CreateValueSource(utcDateTime).ToThreadSafeViewModel();
        }

        public IValueSourcePerDependency<DateTime?> CreateValueSource(DateTime? utcDateTime)
        {
            return new UserOffsettedTimeValueSource(utcDateTime, _userTimeOffsetService);
        }
    }
}
