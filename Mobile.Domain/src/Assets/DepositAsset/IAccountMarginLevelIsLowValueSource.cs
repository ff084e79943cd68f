/*
 * An interface with no members and no base interface.
 */
using System;

namespace Mobile.Domain.Assets.DepositAsset
{
    public interface IAccountMarginLevelIsLowValueSource
    {
    }
}
