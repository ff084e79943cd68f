/*
 * Demo default leverage provider that exposes an optional leverage value.
 */
namespace Mobile.ViewModels.CreateAccount.Demo
{
    public interface ICreateDemoAccountDefaultLeverageProvider : ICreateAccountDefaultLeverageProvider
    {
        int? Leverage { get; }
    }
}
