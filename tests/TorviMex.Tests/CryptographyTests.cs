using Newtonsoft.Json.Linq;
using TorviMex.sb.ATPI.Cryptography;
using Xunit;

namespace TorviMex.Tests;

/// <summary>
/// CryptographySB and Division as DelegateJSObjectSB registers them (parameterless instances);
/// keys and cipher texts travel as Base64 text, results as JSON.
/// </summary>
public class CryptographyTests
{
    private const string Text = "Zażółć gęślą jaźń 123";
    private readonly Cryptography crypto = new Cryptography();

    [Fact]
    public void AesCbcRoundTripsWithACreatedKeyAndTheReturnedIv()
    {
        string key = crypto.Create("AES", "256");
        var result = JObject.Parse(crypto.EncryptAes(Text, key));

        Assert.Equal(32, Convert.FromBase64String(key).Length);
        Assert.Equal(Text, crypto.DecryptAes((string)result["EncryptedText"], key, (string)result["Iv"]));
        Assert.Null(crypto.DecryptAes((string)result["EncryptedText"], "c2hvcnQ=", (string)result["Iv"]));
    }

    [Fact]
    public void AesGcmRoundTripsAndRefusesAChangedTagOrAnotherKey()
    {
        string key = crypto.Create("AES-GCM");
        string json = crypto.EncryptAesGcm(Text, key);

        Assert.Equal(Text, crypto.DecryptAesGcm(json, key));
        Assert.Null(crypto.DecryptAesGcm(json, crypto.Create("AES")));
        Assert.Null(crypto.DecryptAesGcm(WithChangedTag(json), key));
    }

    [Fact]
    public void ChaCha20RoundTripsAndRefusesAChangedTag()
    {
        string key = crypto.Create("ChaCha20");
        string json = crypto.EncryptChaCha20(Text, key);

        Assert.Equal(Text, crypto.DecryptChaCha20(json, key));
        Assert.Null(crypto.DecryptChaCha20(WithChangedTag(json), key));
    }

    [Fact]
    public void TripleDesRoundTripsWithTheIvInsideTheCompactResult()
    {
        string key = crypto.Create("TripleDES");
        string cipher = crypto.EncryptTripleDes(Text, key);

        Assert.Equal(24, Convert.FromBase64String(key).Length);
        Assert.Equal(8 + (System.Text.Encoding.UTF8.GetByteCount(Text) / 8 + 1) * 8, Convert.FromBase64String(cipher).Length);
        Assert.Equal(Text, crypto.DecryptTripleDes(cipher, key));
        Assert.Null(crypto.DecryptTripleDes("not base64!", key));
    }

    [Fact]
    public void RsaRoundTripsWithTheGeneratedKeyPair()
    {
        var pair = JObject.Parse(crypto.Create("RSA", "1024"));
        byte[] cipher = Convert.FromBase64String(crypto.EncryptRsa(Text, (string)pair["PublicKey"]));

        Assert.Equal(Text, crypto.DecryptRsa(Convert.ToBase64String(cipher), (string)pair["PrivateKey"]));
        cipher[5] ^= 1;
        Assert.Null(crypto.DecryptRsa(Convert.ToBase64String(cipher), (string)pair["PrivateKey"]));
    }

    [Fact]
    public void CreateAnswersNullForAnUnknownAlgorithmOrSize()
    {
        Assert.Null(crypto.Create("Blowfish"));
        Assert.Null(crypto.Create("AES", "100"));
        Assert.NotNull(JObject.Parse(crypto.Create("ECDSA", "256", "CBC", "nistP256"))["PrivateKey"]);
    }

    [Fact]
    public void DivisionDecodesWhatItEncodesAndRefusesDamagedText()
    {
        var division = new Division();
        string encoded = division.encode(Text);

        Assert.NotEqual(Text, encoded);
        Assert.Equal(Text, division.decode(encoded));
        Assert.Null(division.decode(encoded.Substring(0, 12)));
    }

    private static string WithChangedTag(string json)
    {
        var result = JObject.Parse(json);
        byte[] tag = Convert.FromBase64String((string)result["Tag"]);
        tag[0] ^= 1;
        result["Tag"] = Convert.ToBase64String(tag);
        return result.ToString();
    }
}
