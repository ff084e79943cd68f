namespace Mobile.Domain.Blotter.Events
{
    /// <summary>An item of a type this client cannot show.</summary>
    public interface IUnknownBlotterItem : IBlotterItem
    {
    }
}
