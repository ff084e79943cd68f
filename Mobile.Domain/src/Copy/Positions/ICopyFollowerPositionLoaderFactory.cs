/*
 * Creates a position loader for one follower account, identified by the trader login and plant id
 * pair.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Repositories.Collections;
using System;

namespace Mobile.Domain.Copy.Positions
{
    public interface ICopyFollowerPositionLoaderFactory
    {
        ICopyPositionLoader Create(long traderLogin, string plantId);
    }
}
