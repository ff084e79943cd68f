/*
 * Singleton demo properties storage bound to the demo memento, so every form that receives it
 * reads and writes the same demo choices.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.CreateAccount.Demo
{
   [Export(typeof(ICreateDemoAccountPropertiesStorage), InstanceKind.Singleton)]
   public class CreateDemoAccountPropertiesStorage : CreateAccountPropertiesStorage, ICreateDemoAccountPropertiesStorage
   {
      public CreateDemoAccountPropertiesStorage(CreateDemoAccountMemento memento) : base(memento)
      {
      }
   }
}
