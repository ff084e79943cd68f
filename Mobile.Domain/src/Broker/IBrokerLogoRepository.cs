/*
 * Looks up a broker's small logo by broker name and broker title.
 */
using Core.Tools.Extensions;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Broker
{
    public interface IBrokerLogoRepository
    {
        IBrokerLogo GetSmallLogo(string brokerName, string brokerTitle);
    }
}
