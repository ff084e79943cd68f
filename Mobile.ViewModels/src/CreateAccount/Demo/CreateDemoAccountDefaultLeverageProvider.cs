/*
 * Supplies the default leverage for the demo account form from the demo properties storage, and
 * reports no default when nothing positive is stored.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.CreateAccount.Demo
{
   [Export(typeof(ICreateDemoAccountDefaultLeverageProvider), InstanceKind.Transient)]
   public class CreateDemoAccountDefaultLeverageProvider : ICreateDemoAccountDefaultLeverageProvider
   {
      private readonly ICreateDemoAccountPropertiesStorage _createAccountPropertiesStorage;

      public CreateDemoAccountDefaultLeverageProvider(ICreateDemoAccountPropertiesStorage createAccountPropertiesStorage)
      {
         _createAccountPropertiesStorage = createAccountPropertiesStorage;
      }

      /// <summary>
      /// A stored value of zero or below becomes null. For example, 0 gives null and 100 gives 100.
      /// </summary>
      public int? Leverage => _createAccountPropertiesStorage.Leverage > 0 ? _createAccountPropertiesStorage.Leverage : (int?)null;
   }
}
