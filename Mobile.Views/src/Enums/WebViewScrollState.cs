namespace Mobile.Views.Enums
{
    /// <summary>
    /// Scroll position a web page reports through its post-message bridge, by member name.
    /// </summary>
    public enum WebViewScrollState
    {
        Top,
        Middle,
        Bottom
    }
}
