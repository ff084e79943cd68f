// Stand-in server (stubs/Server): its own certificate authority. The root is kept in the root folder (made once, so
// that a client that trusts it keeps trusting it across starts) and written as PEM for SSL_CERT_FILE; the server's
// certificate is made at each start for the address it serves, signed by that root.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Server
{
    public static class Certificates
    {
        public const string RootPemName = "stand-in-root.pem";

        public static X509Certificate2 LoadOrCreateRoot(string folder)
        {
            Directory.CreateDirectory(folder);
            var pfx = Path.Combine(folder, "stand-in-root.pfx");
            if (File.Exists(pfx))
            {
                return X509CertificateLoader.LoadPkcs12FromFile(pfx, null, X509KeyStorageFlags.Exportable);
            }
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=Stand-in server root", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
            using var root = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
            File.WriteAllBytes(pfx, root.Export(X509ContentType.Pkcs12));
            File.WriteAllText(Path.Combine(folder, RootPemName), root.ExportCertificatePem() + "\n");
            return X509CertificateLoader.LoadPkcs12FromFile(pfx, null, X509KeyStorageFlags.Exportable);
        }

        public static X509Certificate2 CreateServerCertificate(X509Certificate2 root, string address)
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=" + address, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            if (IPAddress.TryParse(address, out var ip))
            {
                names.AddIpAddress(ip);
            }
            else
            {
                names.AddDnsName(address);
            }
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(root, true, false));
            var serial = new byte[12];
            RandomNumberGenerator.Fill(serial);
            using var signed = request.Create(root, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1), serial);
            using var withKey = signed.CopyWithPrivateKey(key);
            // Through PKCS#12 so that the key is usable by the TLS stack.
            return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null);
        }
    }
}
