/*
 * Reads custom claims. FindTenantName and FindBranchId take the first "TenantName" or "BranchId"
 * claim from a claims identity. They return null when the identity isn't claims-based, the claim
 * is absent or blank, or the branch value isn't a Guid. GetBranchIdFromToken instead parses the
 * BranchId claim straight out of a bearer header value and returns it as an unchecked string.
 */
using Volo.Abp;
using System;
using System.Security.Claims;
using System.Security.Principal;
using Microsoft.Extensions.Primitives;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;


public static class MelteriaClaimsIdentityExtensions
{
    public static string FindTenantName(this IIdentity identity)
    {
        // A null identity throws here instead of yielding null.
        Check.NotNull(identity, nameof(identity));

        if (identity is not ClaimsIdentity claimsIdentity)
        {
            return null;
        }

        var claim = claimsIdentity.Claims?.FirstOrDefault(c => c.Type == "TenantName");
        return !string.IsNullOrWhiteSpace(claim?.Value) ? claim.Value : null;
    }

    public static Guid? FindBranchId(this IIdentity identity)
    {
        Check.NotNull(identity, nameof(identity));

        if (identity is not ClaimsIdentity claimsIdentity)
        {
            return null;
        }

        var claim = claimsIdentity.Claims?.FirstOrDefault(c => c.Type == "BranchId");
        if (claim != null && !string.IsNullOrWhiteSpace(claim.Value))
        {
            // Try parsing the claim value as a Guid
            if (Guid.TryParse(claim.Value, out Guid branchId))
            {
                return branchId;
            }
        }
        return null;
    }

    public static string GetBranchIdFromToken(this StringValues token)
    {
        // An empty or missing header value yields null before any token parsing.
        if (token.IsNullOrEmpty())
        {
            return null;
        }
        var handler = new JwtSecurityTokenHandler();

        // Removing "Bearer" and trimming leaves the raw JWT for ReadJwtToken, which throws on a
        // malformed token.
        var jwtSecurityToken = handler.ReadJwtToken(token.ToString().Replace("Bearer", "").Trim());
        var branchId = jwtSecurityToken.Claims.FirstOrDefault(x => x.Type == "BranchId")?.Value;

        return branchId;
    }

}
