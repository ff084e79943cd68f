/*
 * Takes an exception from the public settings GET request and handles it, returning nothing.
 */
using Core.Tools.Application.Instrumentation.Log;
using System;
using System.Net;
using System.Net.Http;

namespace Mobile.Domain.Application.Configuration
{
    public interface IPublicSettingsGetRequestExceptionHandler
    {
        void Handle(Exception exception);
    }
}
