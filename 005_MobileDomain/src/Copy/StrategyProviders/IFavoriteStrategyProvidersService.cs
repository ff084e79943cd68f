using Mobile.Domain.Copy.StrategyProviders;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IFavoriteStrategyProvidersService
    {
    }
}
