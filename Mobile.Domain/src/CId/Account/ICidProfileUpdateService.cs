/*
 * Declares saving the user's preferred language and timezone shift to CId, with ready status. Only
 * the language call returns a task telling whether it succeeded; the timezone call returns nothing
 * to await or check.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.Account
{
    public interface ICidProfileUpdateService : IReadyStatusProvider
    {
        Task<bool> SavePreferredLanguageToCidAsync(string languageTwoLetterCode, IPublicCancellationToken cancellationToken);

        void SaveUserTimezoneShiftAsync(System.TimeSpan timezoneShift, IPublicCancellationToken cancellationToken);

    }
}
