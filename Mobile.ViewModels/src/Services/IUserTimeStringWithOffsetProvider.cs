/*
 * Formats a UTC DateTime with a format string and the user's offset; readiness is inherited.
 */
using System;

using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.Services
{
    public interface IUserTimeStringWithOffsetProvider : IReadyStatusProvider
    {
        string Get(DateTime utcDateTime,
                   string format);
    }
}
