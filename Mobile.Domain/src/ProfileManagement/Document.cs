/*
 * Serializable document record that carries the original file name, a document type, and the
 * content as a compressed Base64 string.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.ProfileManagement
{
    [DataContract(Name = "Document")]
    public class Document
    {
        [DataMember(Name = "CompressedBase64Content")]
        public string CompressedBase64Content { get; set; }

        [DataMember(Name = "OriginalFileName")]
        public string OriginalFileName { get; set; }

        [DataMember(Name = "Type")]
        public DocumentType Type { get; set; }
    }
}
