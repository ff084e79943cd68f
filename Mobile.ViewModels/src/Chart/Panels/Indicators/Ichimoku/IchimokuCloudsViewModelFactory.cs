/*
 * Singleton factory that creates an Ichimoku clouds view model for an indicator instance id. It
 * hands each one the shared half factory, so both cloud halves are built the same way.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
  [Export(InstanceKind.Singleton, "Chart", typeof(IIchimokuCloudsViewModelFactory))]
  public class IchimokuCloudsViewModelFactory : IIchimokuCloudsViewModelFactory
  {
    private readonly IIchimokuCloudsHalfViewModelFactory _ichimokuCloudsHalfViewModelFactory;

    public IchimokuCloudsViewModelFactory(IIchimokuCloudsHalfViewModelFactory ichimokuCloudsHalfViewModelFactory)
    {
      _ichimokuCloudsHalfViewModelFactory = ichimokuCloudsHalfViewModelFactory;
    }

    public IIchimokuCloudsViewModel Create(string id, IIndicatorLineViewModel senkouSpanALine,
      IIndicatorLineViewModel senkouSpanBLine)
    {
      // The id is stored unchanged as the new view model's IndicatorInstanceId.
      return new IchimokuCloudsViewModel(id, senkouSpanALine, senkouSpanBLine, _ichimokuCloudsHalfViewModelFactory);
    }
  }
}
