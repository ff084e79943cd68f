/*
 * Ways to present account creation, such as an inner page, an external browser or an in-app
 * browser; Default is 0.
 */
namespace Mobile.Domain.Application.Configuration
{
    public enum AccountCreationBrowserBehavior
    {
        Default,
        
        InnerPage,
        
        ExternalBrowser,
        InternalApp,
        InternalBrowser,
        OpenInternalBrowser
    }
}
