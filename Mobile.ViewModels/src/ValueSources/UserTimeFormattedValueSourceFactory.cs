/*
 * Creates a new formatted user-time source for each UTC time, passing along the offset-time
 * factory and postfix service it was given. Each returned source builds and owns its own inner
 * time source. The caller must dispose the result to release its subscriptions and that inner
 * source.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Services.UserTimeOffset;

namespace Mobile.ViewModels.ValueSources
{
    [Export(typeof(IUserTimeFormattedValueSourceFactory))]
    public class UserTimeFormattedValueSourceFactory : IUserTimeFormattedValueSourceFactory
    {
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;
        private readonly IUserOffsetTimeValueSourceFactory _userOffsetTimeValueSourceFactory;

        public UserTimeFormattedValueSourceFactory(IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
                                                   IUserOffsetPostfixService userOffsetPostfixService)
        {
            _userOffsetTimeValueSourceFactory = userOffsetTimeValueSourceFactory;
            _userOffsetPostfixService = userOffsetPostfixService;
        }

        public IValueSourcePerDependency<string> Create(DateTime utcDateTime)
        {
            return new UserTimeFormattedValueSource(utcDateTime, _userOffsetTimeValueSourceFactory, _userOffsetPostfixService);
        }
    }
}
