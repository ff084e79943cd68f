/*
 * Maps a broker name to one BrokerLogoColor value, the same for every call with that name. The
 * UTF-8 bytes of the name are hashed with MD5, and the digest is read as a non-negative integer.
 * That integer modulo the number of enum values picks an array index.
 */
using System;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using Core.Container.Attributes;
using Mobile.Domain.Broker;

namespace Mobile.Infrastructure.Broker
{

    [Export(InstanceKind.Transient, typeof(IBrokerColorCalculator))]
    public sealed class BrokerColorCalculator : IBrokerColorCalculator
    {
        /// <summary>
        /// Built on first use; it holds the enum's declared values in the order Enum.GetValues
        /// returns them, and that order fixes which index maps to which color.
        /// </summary>
        private readonly Lazy<BrokerLogoColor[]> _brokerLogoColors = new Lazy<BrokerLogoColor[]>(() => Enum.GetValues(typeof(BrokerLogoColor)).Cast<BrokerLogoColor>().ToArray());
        
        public BrokerLogoColor Calculate(string brokerName)
        {
            using var md5 = MD5.Create();
            // A null name makes Encoding.GetBytes throw ArgumentNullException; an empty name still
            // hashes to a fixed 16-byte digest.
            var result = md5.ComputeHash(Encoding.UTF8.GetBytes(brokerName));

            // isUnsigned true keeps the value non-negative, so the remainder below is a valid
            // index. For example, with five colors and a digest value ending in ...7, the
            // remainder is 2 and the third color is returned.
            var bigIntegerResult = new BigInteger(result, true);
            var logoColorIndex = (int)(bigIntegerResult % _brokerLogoColors.Value.Length);
            var brokerLogoColor = _brokerLogoColors.Value[logoColorIndex];
            return brokerLogoColor;
        }
    }
}
