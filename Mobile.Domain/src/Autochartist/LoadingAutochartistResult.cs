/*
 * Carries the success flag through the PromiseResult base, alongside the loaded pattern array.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Autochartist
{
    /// <summary>The symbol's Autochartist patterns; empty when loading failed.</summary>
    public class LoadingAutochartistResult : PromiseResult
    {
        public LoadingAutochartistResult(bool succeed, IAutochartist[] autochartists) : base(succeed)
        {
            // A null array becomes empty, so Autochartists can be enumerated without a null check,
            // whatever succeed says.
            Autochartists = autochartists ?? Array.Empty<IAutochartist>();
        }

        public IAutochartist[] Autochartists { get; }
    }
}
