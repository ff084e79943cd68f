namespace Mobile.Domain.Connection
{
    /// <summary>Whether requests go over the main connection or a secondary one.</summary>
    public enum SenderKind
    {
        Main,
        Secondary
    }
}
