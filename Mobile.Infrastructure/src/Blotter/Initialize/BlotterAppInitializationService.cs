using Core.Container.Attributes;
using Mobile.Infrastructure.Blotter.Items;

namespace Mobile.Infrastructure.Blotter.Initialize
{
    /// <summary>
    /// Runs when the blotter app is first selected: the item controller starts loading and
    /// keeping the blotter items up to date.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IBlotterAppInitializationService))]
    public class BlotterAppInitializationService : IBlotterAppInitializationService
    {
        private readonly IBlotterItemController _blotterItemController;

        public BlotterAppInitializationService(IBlotterItemController blotterItemController)
        {
            _blotterItemController = blotterItemController;
        }

        public void Initialize()
        {
            _blotterItemController.Initialize();
        }
    }
}
