/*
 * A bool value source given its own type, with no extra members.
 */
using System;

namespace Mobile.Domain.Account
{
    public interface ICurrentAccountRibbonVisibilityValueSource : Mobile.Domain.ValueSources.IValueSource<bool>
    {
    }
}
