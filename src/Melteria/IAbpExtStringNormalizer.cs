/*
 * Declares text normalization and hashing that returns either raw bytes or a string.
 */
namespace Melteria;

public interface IAbpExtStringNormalizer
{
    public string Normalize(string input);

    public byte[] CreateHash(string input);

    public string CreateHashString(string input);
}
