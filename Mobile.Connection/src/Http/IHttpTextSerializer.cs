/*
 * Converts between string messages and byte arrays in both directions.
 */
namespace Mobile.Connection.Http
{
    public interface IHttpTextSerializer
    {
        byte[] Serialize(string message);

        string Deserialize(byte[] message);
    }
}
