namespace Mobile.Domain.Sizes
{
    /// <summary>
    /// What a size counts: a volume in base-asset units, or a stake (money per point) for spread-betting accounts.
    /// </summary>
    public enum DomainSizeKind
    {
        Volume,
        Stake,
        Value,
        Quantity
    }
}
