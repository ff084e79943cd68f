using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// The name the CId connection's pipeline and log use, as the trading connection uses its
    /// class name.
    /// </summary>
    [Export(typeof(ICIdConnectionNameProvider))]
    public class CIdConnectionNameProvider : ICIdConnectionNameProvider
    {
        public string GetName()
        {
            return "CIdConnection";
        }
    }
}
