/*
 * Contract for showing the log-in, sign-up or startup screen, with an event for when the login
 * screen appears.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using System;

namespace Mobile.Domain.CId
{
    public interface ILoginScreenService
    {
        event System.Action LoginScreenIsShown;
        void ShowLogInScreen();
        void ShowSignUpScreen();
        bool TryShowStartupScreen();
        bool WillShowStartupScreen { get; }
    }
}
