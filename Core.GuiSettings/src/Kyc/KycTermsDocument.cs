/*
 * A terms document's title and link, both held as plain strings; the link is not parsed.
 */
namespace Core.GuiSettings.Kyc
{
    public class KycTermsDocument
    {
        public string Title { get; set; }
        public string Uri { get; set; }
    }
}
