/*
 * Builds and caches the condition label for a quote type and condition type pair, made of the
 * quote type, the condition's character from ToChar, and the localized price word. Entries are
 * keyed by a private struct and kept until the current culture changes; then the whole dictionary
 * is cleared and CacheCleared is raised so subscribers can request the new labels. Dispose
 * detaches the culture listener.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Localization;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

[Export(InstanceKind.Singleton, typeof(IConditionStringCalculator))]
public class ConditionStringCalculator : IConditionStringCalculator, ICurrentCultureChangedListener
{
    private readonly ICurrentCultureService _currentCultureService;
    private readonly Dictionary<ConditionStringKey, string> _conditionStrings = new();

    public ConditionStringCalculator(ICurrentCultureService currentCultureService)
    {
        _currentCultureService = currentCultureService;
        _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
    }

    public event Action? CacheCleared;

    public string GetConditionString(QuoteType quoteType, ConditionType conditionType)
    {
        // A new key is built on each call; the dictionary matches it through ConditionStringKey
        // equality, so a repeated pair reuses the first string built.
        return _conditionStrings.GetOrCreateItem(new ConditionStringKey(quoteType, conditionType), CreateConditionString);
    }

    public void OnCurrentCultureChanged()
    {
        // Cleared because every cached string embeds MobileStrings.Price, which depends on the
        // culture.
        _conditionStrings.Clear();
        CacheCleared.Raise();
    }

    private static string CreateConditionString(ConditionStringKey conditionStringKey)
    {
        return $"{conditionStringKey.QuoteType} {conditionStringKey.ConditionType.ToChar()} {MobileStrings.Price}";
    }

    public void Dispose()
    {
        _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
    }

    private readonly struct ConditionStringKey : IEquatable<ConditionStringKey>
    {
        /// <summary>
        /// Computed once in the constructor, since both fields are read-only.
        /// </summary>
        private readonly int _hashCode;

        public ConditionStringKey(QuoteType quoteType, ConditionType conditionType)
        {
            QuoteType = quoteType;
            ConditionType = conditionType;
            _hashCode = HashCode.Combine(quoteType, conditionType);
        }

        public QuoteType QuoteType { get; }
        public ConditionType ConditionType { get; }

        public bool Equals(ConditionStringKey other)
        {
            return QuoteType == other.QuoteType && ConditionType == other.ConditionType;
        }

        public override bool Equals(object? obj)
        {
            return obj is ConditionStringKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }
    }
}
