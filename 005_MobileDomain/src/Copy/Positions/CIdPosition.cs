namespace Mobile.Domain.Copy.Positions
{
    /// <summary>
    /// An open position of a copy account as the copy server lists it; the contract carries no
    /// values yet.
    /// </summary>
    public sealed class CIdPosition : ICIdPosition
    {
    }
}
