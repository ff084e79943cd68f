namespace Core.GuiSettings.Model.PELLARO
{
    /// <summary>
    /// How the first account is offered to a user without accounts; None offers nothing.
    /// </summary>
    public enum FirstAccountCreationMethod
    {
        None,
        Webview
    }
}
