/*
 * Registers the GUI settings formatting, serialization and JSON path services and the JSON
 * serialization service as single instances, so each resolves to one shared object in the
 * container this module is loaded into.
 */
using Core.Container.Build;
using Mobile.Infrastructure.Server.GuiSettings;
using Mobile.Infrastructure.Server.GuiSettings.Infrastructure;
using Mobile.Infrastructure.Server.JsonSerialization;

namespace Mobile.Infrastructure.Server;

public class AssemblyModuleForRootContainer : Core.Container.Modules.IAssemblyModule
{
  public void RegisterServices(IContainerBuilder builder)
  {
    // Open generic: each IGuiSettingsFormatter<T> closes to its own single
    // GuiSettingsFormatter<T>.
    builder
      .RegisterSingleInstanceGeneric(typeof(GuiSettingsFormatter<>)).As(typeof(IGuiSettingsFormatter<>));
    builder
      .RegisterSingleInstance<GuiSettingsSerializationService, Mobile.Domain.GuiSettings.IGuiSettingsSerializationService>();
    builder
      .RegisterSingleInstance<GuiSettingsJsonPathService, Mobile.Infrastructure.Server.GuiSettings.IGuiSettingsJsonPathService>();
    builder
      .RegisterSingleInstance<JsonSerializationService, Mobile.Domain.JsonSerialization.IJsonSerializationService>();
  }
}
