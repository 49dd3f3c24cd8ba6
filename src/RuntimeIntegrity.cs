/*
 * Checks that a file ends with an RSA signature and then the marker, by hashing every byte before
 * them with SHA-256 and verifying that hash with a base64 SubjectPublicKeyInfo key using PSS
 * padding. VerifySelf runs this on the running process's own file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace VelraDex
{
    public static class RuntimeIntegrity
    {
        private static readonly byte[] Marker = Encoding.ASCII.GetBytes("PATCH_v1");
        private const int SigLen = 384; // RSA-3072 PSS-SHA256

        public static bool VerifySelf()
        {
            return VerifyFile(Environment.ProcessPath, Security.SigningKeys.PublicKey);
        }

        public static bool VerifyFile(string? path, string publicKey)
        {
            try
            {
                using var fs = new FileStream(path!, FileMode.Open, FileAccess.Read, FileShare.Read);
                using var rsa = RSA.Create();
                using var hash = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);

                // The file needs at least one content byte beyond signature and marker: with 384
                // plus 8, a file of 392 bytes or fewer fails.
                if (fs.Length <= SigLen + Marker.Length) return false;

                long toHash = fs.Length - SigLen - Marker.Length;
                var buf = new byte[65536];
                while (toHash > 0)
                {
                    // Reads at most 64 KiB per pass and never past the hashed region, so the
                    // stream ends exactly where the signature begins.
                    int n = fs.Read(buf, 0, (int)Math.Min(buf.Length, toHash));
                    if (n == 0) return false;
                    hash.AppendData(buf, 0, n);
                    toHash -= n;
                }

                var sig = new byte[SigLen];
                fs.ReadExactly(sig);

                var marker = new byte[Marker.Length];
                fs.ReadExactly(marker);
                // The marker is checked before the key is parsed.
                if (!CryptographicOperations.FixedTimeEquals(marker, Marker)) return false;

                rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
                return rsa.VerifyHash(hash.GetHashAndReset(), sig,
                                      HashAlgorithmName.SHA256, RSASignaturePadding.Pss);
            }
            catch
            {
                // Any exception, such as a null path, an unreadable file or a malformed key,
                // yields false.
                return false;
            }
        }
    }
}
