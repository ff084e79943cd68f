using System.Security.Cryptography;
using Core.Container.Attributes;

namespace Core.Tools.HashSum
{
    [Export(InstanceKind.Factory, typeof(IMd5HashSumService))]
    public class Md5HashSumService : IMd5HashSumService
    {
        public string ComputeHash(byte[] input)
        {
            // Use input bytes to calculate MD5 hash
            using (MD5 md5Hash = MD5.Create())
            {
                byte[] data = md5Hash.ComputeHash(input);

                // Create a new Stringbuilder to collect the bytes
                // and create a string.
                var sBuilder = new global::System.Text.StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                foreach (byte t in data)
                {
                    // Produces uppercase hex, 32 characters for MD5. Comparisons with lowercase
                    // hashes need to ignore case.
                    sBuilder.Append(t.ToString("X2"));
                }

                // Return the hexadecimal string.
                return sBuilder.ToString();
            }
        }
    }
}
