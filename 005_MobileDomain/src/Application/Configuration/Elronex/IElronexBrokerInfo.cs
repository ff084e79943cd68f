using JetBrains.Annotations;
using System;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    public interface IElronexBrokerInfo
    {
        string RequestClientId { get; }
    }
}
