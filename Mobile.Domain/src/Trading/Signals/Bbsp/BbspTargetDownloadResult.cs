using System.Collections.Generic;
using Mobile.Domain.ReferenceCounter;

namespace Mobile.Domain.Trading.Signals.Bbsp
{
    /// <summary>Outcome of a target download: Success with the loaded data, or Failure.</summary>
    public abstract class BbspTargetDownloadResult
    {
        public sealed class Success : BbspTargetDownloadResult
        {
            public Success(IReadOnlyCollection<IBbspTargetData> data)
            {
                Data = data;
            }

            public IReadOnlyCollection<IBbspTargetData> Data { get; }
        }

        public sealed class Failure : BbspTargetDownloadResult
        {
        }
    }
}
