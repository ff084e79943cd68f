/*
 * Registered as a single shared instance. It holds the time, short-month, timer-factory and
 * culture services and passes them into a new BlotterTimeValueSource for each item. Each Create
 * call returns a fresh source with its own started timer and its own listener registrations on the
 * shared services. Those remain active until the caller disposes the returned source.
 */
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Localization;
using Mobile.Domain.Time;
using Mobile.Domain.Timers;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.Blotter.ValueSources
{
  [Export(InstanceKind.Single, typeof(IBlotterTimeValueSourceFactory))]
  public class BlotterTimeValueSourceFactory : IBlotterTimeValueSourceFactory
  {
    private readonly IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;
    private readonly ICurrentCultureService _currentCultureService;
    private readonly IShortMonthFormatService _shortMonthFormatService;
    private readonly IUserTimeService _timeService;

    /// <summary>
    /// The dependencies are stored unchanged and shared by every value source this factory creates.
    /// </summary>
    public BlotterTimeValueSourceFactory(IUserTimeService timeService,
                                         IShortMonthFormatService shortMonthFormatService,
                                         IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
                                         ICurrentCultureService currentCultureService)
    {
      _timeService = timeService;
      _shortMonthFormatService = shortMonthFormatService;
      _activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
      _currentCultureService = currentCultureService;
    }

    public IValueSourcePerDependency<string> Create(IBlotterItem item)
    {
      return new BlotterTimeValueSource(item, _timeService, _shortMonthFormatService, _activeStateMainThreadTimerFactory, _currentCultureService);
    }
  }
}
