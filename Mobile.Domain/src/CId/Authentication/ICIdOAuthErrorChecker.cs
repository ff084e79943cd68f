/*
 * Two independent checks on a connection error: whether the broker was not found, and whether
 * versions mismatch.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Connection;
using Mobile.LocalizedStrings;
using System;

namespace Mobile.Domain.CId.Authentication
{
    public interface ICIdOAuthErrorChecker
    {
        bool IsBrokerNotFound(Error error);
        bool IsVersionMismatch(Error error);
    }
}
