/*
 * Builds the list of ROI points for the blotter from the server's time-weighted ROI records. It
 * waits until user time is available, then handles three cases by record count. The result always
 * has at least two points, probably so that a line can be drawn. Timestamps are converted from UTC
 * milliseconds into the user's time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Extensions;
using Mobile.Domain.Extensions.Copy;
using Mobile.Domain.Time;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(InstanceKind.Singleton, typeof(IBlotterRoiListTranslator))]
    public class BlotterRoiListTranslator : IBlotterRoiListTranslator
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly IRoiCalculator _roiCalculator;
        private readonly IUserTimeService _userTimeService;

        public BlotterRoiListTranslator(IUserTimeService userTimeService, ILocalTimeService localTimeService, IRoiCalculator roiCalculator)
        {
            _userTimeService = userTimeService;
            _localTimeService = localTimeService;
            _roiCalculator = roiCalculator;
        }

        public async Task<IReadOnlyList<Roi>> Translate(IList<ProtoTWRoi> rawRois, decimal allTimeTwroiRate, IPublicCancellationToken cancellationToken)
        {
            // Waiting here ensures UtcToUserTime has the user's time settings before any record is
            // converted.
            await _userTimeService.ReadyAsync(cancellationToken);

            IEnumerable<Roi> translatedRois;

            switch (rawRois.Count)
            {
                case 0:
                    // With no records, two points one second apart are made at the local time,
                    // both carrying the all-time rate converted to percent. This case uses local
                    // time, not user time.
                    translatedRois = System.Linq.Enumerable.Range(0, 2).Select(i => new Roi(_localTimeService.LocalNow.AddSeconds(i), allTimeTwroiRate.RoiValueInRateToPercent()));
                    break;
                case 1:
                    // A single record yields one Roi object repeated twice, so both points share
                    // the same instance.
                    translatedRois = Enumerable.Repeat(TranslateRoi(rawRois.Single()), 2);
                    break;
                default:
                    // The calculator receives the records sorted by ascending timestamp; for
                    // example, timestamps 300, 100 and 200 arrive as 100, 200, 300. These values
                    // get only the server-percent conversion, without the RoiValueInRateToPercent
                    // step used in TranslateRoi.
                    translatedRois = _roiCalculator.CalculateRoi(rawRois.OrderBy(roi => roi.Timestamp).Select(CreateTimeWeightedRoi));
                    break;
            }

            // ToArray forces the deferred queries to run here, so the calculation happens before
            // the method returns.
            return translatedRois.ToArray();
        }

        private Roi TranslateRoi(ProtoTWRoi protoTwroi)
        {
            // Two conversions are chained: first from the server's percent format, then from rate
            // to percent.
            return new Roi(_userTimeService.UtcToUserTime(protoTwroi.Timestamp.GetDateTimeFromMilliseconds()), protoTwroi.Value.ToPercentFromServerPercent().RoiValueInRateToPercent());
        }

        private ITimeWeightedRoi CreateTimeWeightedRoi(ProtoTWRoi protoTwroi)
        {
            return new TimeWeightedRoi(_userTimeService.UtcToUserTime(protoTwroi.Timestamp.GetDateTimeFromMilliseconds()), protoTwroi.Value.ToPercentFromServerPercent());
        }
    }
}
