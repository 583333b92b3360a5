/*
 * Puts text into a canonical form and hashes it with SHA-256 over its UTF-8 bytes. The form uses
 * Unicode composition (form C), invariant lowercasing and removal of all whitespace. Both hash
 * methods go through Normalize, so inputs that differ only in case, spacing or composed versus
 * decomposed characters give equal hashes. Null or blank input normalizes to an empty string and
 * still gets hashed.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Volo.Abp.DependencyInjection;

namespace Melteria;

public class AbpExtStringNormalizer : IAbpExtStringNormalizer, ITransientDependency
{
    public string Normalize(string input)
    {
        if (string.IsNullOrWhiteSpace(input))
            return string.Empty;

        var normalized = input.Normalize(NormalizationForm.FormC);
        normalized = normalized.ToLower(CultureInfo.InvariantCulture);
        normalized = RemoveWhitespace(normalized);
        return normalized;
    }

    public byte[] CreateHash(string input)
    {
        var normalized = Normalize(input);
        using (var sha = SHA256.Create())
        {
            return sha.ComputeHash(Encoding.UTF8.GetBytes(normalized));
        }
    }

    public string CreateHashString(string input)
    {
        var hash = CreateHash(input);
        // Bytes 0x0A, 0xFF become "0A-FF", then "0aff"; a full SHA-256 hash gives 64 lowercase hex
        // characters.
        return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
    }

    private string RemoveWhitespace(string input)
    {
        var sb = new StringBuilder();
        foreach (var c in input)
        {
            if (!char.IsWhiteSpace(c))
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }
}
