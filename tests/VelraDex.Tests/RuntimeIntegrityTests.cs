/*
 * Builds three files from one RSA-PSS SHA-256 signature over the same body and checks that
 * RuntimeIntegrity.VerifyFile accepts only the file laid out as content, then signature, then the
 * "PATCH_v1" trailer, checked against the matching public key.
 */
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace VelraDex.Tests;

public class RuntimeIntegrityTests
{
    [Fact]
    public void VerifyFile_AcceptsOnlyAnIntactSignedFile()
    {
        using var rsa = RSA.Create(3072);
        // The key is handed over as Base64 of the SubjectPublicKeyInfo encoding, not as PEM.
        var key = Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo());
        var content = Encoding.ASCII.GetBytes("launcher body " + new string('x', 500));
        var sig = rsa.SignData(content, HashAlgorithmName.SHA256, RSASignaturePadding.Pss);
        var dir = Listener.ExeDir();
        var signed = Path.Combine(dir, "signed.exe");
        File.WriteAllBytes(signed, [.. content, .. sig, .. Encoding.ASCII.GetBytes("PATCH_v1")]);
        var tampered = Path.Combine(dir, "tampered.exe");
        var bytes = File.ReadAllBytes(signed);
        // One flipped bit in the content, with signature and trailer left as they were, must fail
        // verification.
        bytes[3] ^= 1;
        File.WriteAllBytes(tampered, bytes);
        var unmarked = Path.Combine(dir, "unmarked.exe");
        // Same content and signature but a different trailer must also be refused.
        File.WriteAllBytes(unmarked, [.. content, .. sig, .. Encoding.ASCII.GetBytes("PATCH_v2")]);

        Assert.True(RuntimeIntegrity.VerifyFile(signed, key));
        Assert.False(RuntimeIntegrity.VerifyFile(tampered, key));
        Assert.False(RuntimeIntegrity.VerifyFile(unmarked, key));
    }
}
