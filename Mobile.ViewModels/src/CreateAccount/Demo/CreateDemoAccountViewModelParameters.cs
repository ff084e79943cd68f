/*
 * Empty parameter type for the demo account page. It carries no data.
 */
namespace Mobile.ViewModels.CreateAccount.Demo
{
   public class CreateDemoAccountViewModelParameters
   {
      public CreateDemoAccountViewModelParameters()
      {
      }
   }
}
