/*
 * Builds the request object for a forgotten-password call from the given user name.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using System;

namespace Mobile.Domain.CId
{
    public interface IForgotCIdPasswordRequestFactory
    {
        object Create(string userName);
    }
}
