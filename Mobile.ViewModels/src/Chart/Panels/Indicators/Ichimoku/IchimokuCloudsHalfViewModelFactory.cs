/*
 * Creates a new cloud-half view model for each top and low line pair. The result subscribes to
 * both lines' series and must be disposed.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
  [Export(InstanceKind.Singleton, "Chart", typeof(IIchimokuCloudsHalfViewModelFactory))]
  public class IchimokuCloudsHalfViewModelFactory : IIchimokuCloudsHalfViewModelFactory
  {
    public IIchimokuCloudsHalfViewModel Create(IIndicatorLineViewModel topLine, IIndicatorLineViewModel lowLine)
    {
      return new IchimokuCloudsHalfViewModel(topLine, lowLine);
    }
  }
}
