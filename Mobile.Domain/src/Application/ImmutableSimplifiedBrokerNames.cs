/*
 * Static string keys for simplified broker names, each lowercase.
 */
namespace Mobile.Domain.Application
{
    public class ImmutableSimplifiedBrokerNames
    {
        public static string Pelravex = "pelravex";
        public static string PelravexUat = "kawaseuat";
        public static string Solsato = "solsato";
        public static string SolsatoUat = "fondexuat";
    }
}
