/*
 * A live-account variant of IDefaultCurrencyDetectingService with no added members.
 */
using System;

namespace Mobile.Domain.Account
{
    public interface IDefaultCurrencyDetectingServiceForLiveAccount : IDefaultCurrencyDetectingService
    {
    }
}
