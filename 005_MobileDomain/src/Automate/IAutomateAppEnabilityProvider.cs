using System;

namespace Mobile.Domain.Automate
{
    public interface IAutomateAppEnabilityProvider
    {
    }
}
