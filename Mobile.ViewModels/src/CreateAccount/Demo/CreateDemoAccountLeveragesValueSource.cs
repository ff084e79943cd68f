/*
 * Provides the leverages allowed for demo accounts, read from the leverages section of the GUI
 * settings storage. As a singleton value source, it recomputes the array when invalidated, and
 * that happens each time the storage's ready state changes.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.CreateAccount.Demo
{
   [Export(typeof(ICreateDemoAccountLeveragesValueSource), InstanceKind.Singleton)]
   public class CreateDemoAccountLeveragesValueSource : ValueSource<int[]>, ICreateDemoAccountLeveragesValueSource
   {
      private readonly ICIdGuiSettingsStorage _guiSettingsStorage;

      public CreateDemoAccountLeveragesValueSource(ICIdGuiSettingsStorage guiSettingsStorage)
      {
         _guiSettingsStorage = guiSettingsStorage;
         _guiSettingsStorage.IsReadyChanged += Invalidate;
      }

      protected override int[] CalculateValue()
      {
         // Returns the section's array as is, with no sorting or filtering.
         return _guiSettingsStorage.GetSection<LeveragesSettingsSection>().AllowedLeverages;
      }
   }
}
