/*
 * A listener called with no arguments when an exchanger's ability to convert changes.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Symbols.Quotes;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Mobile.Domain.Symbols.Exchangers
{
    public interface ICanExchangeChangedListener
    {
        void OnCanExchangeChanged();
    }
}
