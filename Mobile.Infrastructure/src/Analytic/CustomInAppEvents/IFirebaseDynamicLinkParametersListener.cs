/*
 * Declares a callback that receives dynamic link parameters as a string dictionary.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    public interface IFirebaseDynamicLinkParametersListener
    {
        void OnFirebaseDynamicLinkParametersReceived(IDictionary<string, string> data);
    }
}
