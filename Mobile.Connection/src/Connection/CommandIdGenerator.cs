/*
 * Produces command ids as increasing decimal strings.
 */
using System.Globalization;
using System.Threading;

namespace Mobile.Connection.Connection
{
    public class CommandIdGenerator : ICommandIdGenerator
    {
        private long _lastId;

        public string GetNext()
        {
            // Interlocked keeps ids unique across threads; the first call returns "1".
            return Interlocked.Increment(ref _lastId).ToString(CultureInfo.InvariantCulture);
        }
    }
}
