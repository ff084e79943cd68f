/*
 * Declares building a JSON string of technical data around a given CServer session id.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.User;
using System;

namespace Mobile.Domain.CId.Authentication
{
    public interface ITechDataBuilder
    {
        string BuildJsonString(string cServerSessionId);

    }
}
