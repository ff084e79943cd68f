/*
 * Compares two broker configuration dictionaries by count, key presence and per-key value
 * equality. Two nulls count as equal and exactly one null as unequal.
 */
using System.Collections.Generic;
using System.Linq;
using Core.BrokerConfiguration;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain.Application.Configuration
{
    public static class BrokerConfigurationSetExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BrokerConfigurationSetExtensions");
        
        public static bool AreEqual(this Dictionary<string, IBrokerConfiguration> self, Dictionary<string, IBrokerConfiguration> other)
        {
            if (self == null && other != null)
            {
                return false;
            }

            if (other == null && self != null)
            {
                return false;
            }

            if (self == null && other == null)
            {
                return true;
            }

            // The three checks above settle every null combination, so past this point both
            // dictionaries are non-null.
            if (self == null || other == null)
            {
                throw new System.InvalidOperationException();
            }
            
            // Equal counts, plus every key of self found in other with an equal value, mean the
            // key sets match too; e.g. keys {a,b} against {a,c} return false at b.
            if (self.Count != other.Count)
            {
                return false;
            }

            foreach (var key in self.Keys.ToArray())
            {
                var selfValue = self[key];
                if (other.TryGetValue(key, out var otherValue))
                {
                    // Equality uses the stored value's own Equals, called on the value from other,
                    // which must therefore be non-null; a null value from self is simply passed as
                    // the argument.
                    if (otherValue.Equals(selfValue) == false)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
