/*
 * Computes a trimmed mean of the most recent latency values.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;

namespace Mobile.Domain.Latency
{
	[Export(InstanceKind.Transient, typeof(IAverageLatencyCalculator))]
	public class AverageLatencyCalculator : IAverageLatencyCalculator
	{
		private const double SkipPercentage = 0.3;
		private readonly int _countTakenIntoAccount;

		public AverageLatencyCalculator(int countTakenIntoAccount)
		{
			_countTakenIntoAccount = countTakenIntoAccount;
		}

		/// <summary>
		/// Keeps the last min(count, limit) values, sorts them and drops 30% (rounded down) from
		/// each end before averaging. For example, with 20 values and a limit of 10, the last 10
		/// are kept, the 3 lowest and 3 highest are dropped, and the middle 4 are averaged. With 1
		/// value nothing is dropped. An empty sequence makes Average throw.
		/// </summary>
		public double GetAverage(IEnumerable<double> values)
		{
			int valuesCount = values.Count();
			int countToBeGot = valuesCount >= _countTakenIntoAccount ? _countTakenIntoAccount : valuesCount;

			int skipCount = (int) (SkipPercentage*countToBeGot);
			int finalCountToGet = countToBeGot - 2*skipCount;

			IEnumerable<double> finalCalculable = values
				.Skip(valuesCount - countToBeGot)
				.OrderBy(ping => ping)
				.Skip(skipCount)
				.Take(finalCountToGet);

			return finalCalculable.Average();
		}
	}
}
