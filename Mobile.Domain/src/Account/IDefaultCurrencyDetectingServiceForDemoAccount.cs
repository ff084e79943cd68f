/*
 * A demo-account variant of IDefaultCurrencyDetectingService with no added members.
 */
using System;

namespace Mobile.Domain.Account
{
    public interface IDefaultCurrencyDetectingServiceForDemoAccount : IDefaultCurrencyDetectingService
    {
    }
}
