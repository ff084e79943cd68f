namespace Mobile.ViewModels.CreateAccount.Live
{
   public class CreateLiveAccountDefaultLeverageProvider : ICreateLiveAccountDefaultLeverageProvider
   {
      private readonly ICreateLiveAccountPropertiesStorage _createAccountPropertiesStorage;

      public CreateLiveAccountDefaultLeverageProvider(ICreateLiveAccountPropertiesStorage createAccountPropertiesStorage)
      {
         _createAccountPropertiesStorage = createAccountPropertiesStorage;
      }

      /// <summary>
      /// The last stored leverage; zero or less counts as no default.
      /// </summary>
      public int? Leverage => _createAccountPropertiesStorage.Leverage > 0 ? _createAccountPropertiesStorage.Leverage : (int?)null;
   }
}
