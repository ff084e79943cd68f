/*
 * Processes the root performance measures from startup together with the total elapsed seconds.
 */
using System.Collections.Generic;
using Core.Tools.Application.Instrumentation.Performance;

namespace Mobile.Infrastructure.Instrumentation
{
	public interface IStartupMeasuresPostProcessingService
	{
		void Process(IEnumerable<IPerformanceMeasure> rootMeasures, double totalElapsedSeconds);
	}
}
