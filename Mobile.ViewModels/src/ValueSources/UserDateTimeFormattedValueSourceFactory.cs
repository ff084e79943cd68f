/*
 * Creates user-offset date-time text sources from a UTC value. Create returns the plain value
 * source; CreateViewModel wraps the same thing for thread-safe binding. Both use the single
 * injected offset-time factory, so every source converts through the same user offset logic.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.ValueSources
{
    [Export(InstanceKind.SharedForAllUsagesPerScope, typeof(IUserDateTimeFormattedValueSourceFactory))]
    public class UserDateTimeFormattedValueSourceFactory : IUserDateTimeFormattedValueSourceFactory
    {
        private readonly IUserOffsetTimeValueSourceFactory _userOffsetTimeValueSourceFactory;

        public UserDateTimeFormattedValueSourceFactory(IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory)
        {
            _userOffsetTimeValueSourceFactory = userOffsetTimeValueSourceFactory;
        }

        public IValueSourcePerDependency<string> Create(DateTime utcDateTime)
        {
            return new UserDateTimeFormattedValueSource(utcDateTime, _userOffsetTimeValueSourceFactory);
        }

        /// <summary>
        /// Builds exactly what Create builds, then wraps it through ToThreadSafeViewModel.
        /// </summary>
        public IThreadSafeValueSourceViewModel<string> CreateViewModel(DateTime utcDateTime)
        {
            return Create(utcDateTime)
                .ToThreadSafeViewModel();
        }
    }
}
