/*
 * Contract for starting a forgotten-password request for the identifier passed as emailOrPellaRo.
 * It returns a promise of the outcome, which the caller can cancel through the token.
 */
using Mobile.Domain.CId.ELRONEX;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Promises.Requests;
using System;

namespace Mobile.Domain.CId
{
    public interface IForgotCIdPasswordService
    {
        IPromise<ForgotPasswordResult> SendForgotPasswordRequestAsync(string emailOrPellaRo, IPublicCancellationToken cancellationToken);
    }
}
