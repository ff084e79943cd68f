namespace Mobile.Connection.Http
{
    public interface IHttpResponseSplitter
    {
        /// <summary>
        /// Splits a response into its head and its body; the body is null when there is no blank line.
        /// </summary>
        (string, string?) Split(string htmlResponse);
    }
}
