/*
 * Declares a sealed partial implementation of IPrecompiledBrokerConfigurationSetProvider whose
 * constructor does nothing.
 */
using Mobile.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex
{
    public sealed partial class DroidPrecompiledBrokerConfigurationSetProvider : IPrecompiledBrokerConfigurationSetProvider
    {
        /// <summary>
        /// Needs no arguments or earlier calls before creating an instance.
        /// </summary>
        public DroidPrecompiledBrokerConfigurationSetProvider()
        {
        }
    }
}
