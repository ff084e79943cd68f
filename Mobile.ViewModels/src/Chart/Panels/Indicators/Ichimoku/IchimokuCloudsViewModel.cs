/*
 * Builds the two halves of an Ichimoku cloud from the Senkou Span A and B lines, and disposes both
 * together.
 */
namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
  public class IchimokuCloudsViewModel : IIchimokuCloudsViewModel
  {
    public IchimokuCloudsViewModel(string indicatorInstanceId, IIndicatorLineViewModel senkouSpanALine,
      IIndicatorLineViewModel senkouSpanBLine, IIchimokuCloudsHalfViewModelFactory ichimokuCloudsHalfViewModelFactory)
    {
      IndicatorInstanceId = indicatorInstanceId;
      // Both halves take the same two lines in swapped roles: A is the top line here and B is the
      // top line in the next half, so changes to either line reach both halves.
      SenkouSpanAClouds = ichimokuCloudsHalfViewModelFactory.Create(senkouSpanALine, senkouSpanBLine);
      SenkouSpanBClouds = ichimokuCloudsHalfViewModelFactory.Create(senkouSpanBLine, senkouSpanALine);
    }

    public IIchimokuCloudsHalfViewModel SenkouSpanAClouds { get; }

    public IIchimokuCloudsHalfViewModel SenkouSpanBClouds { get; }

    public string IndicatorInstanceId { get; }

    public void Dispose()
    {
      SenkouSpanAClouds.Dispose();
      SenkouSpanBClouds.Dispose();
    }
  }
}
