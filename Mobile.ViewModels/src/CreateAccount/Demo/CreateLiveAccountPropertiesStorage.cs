/*
 * Singleton live properties storage bound to the live memento, so live choices are kept apart from
 * the demo ones.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.CreateAccount.Demo
{
   [Export(typeof(ICreateLiveAccountPropertiesStorage), InstanceKind.Singleton)]
   public class CreateLiveAccountPropertiesStorage : CreateAccountPropertiesStorage, ICreateLiveAccountPropertiesStorage
   {
      public CreateLiveAccountPropertiesStorage(CreateLiveAccountMemento memento) : base(memento)
      {
      }
   }
}
