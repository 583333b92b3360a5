/*
 * Wraps a user id, plus a user name when it isn't blank, in a new claims principal and installs it
 * through the accessor. It returns the disposable handle from the accessor's own Change.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using Volo.Abp.Security.Claims;

public static class CurrentPrincipalAccessorExtension
{
    public static IDisposable Change(this ICurrentPrincipalAccessor currentPrincipalAccessor, Guid? userId, string userName = null)
    {
        if (userId == null)
        {
            // A missing id is rejected up front, because every principal built here carries a user
            // id claim.
            throw new ArgumentNullException(nameof(userId));
        }

        var claims = new List<Claim> {
            new Claim(AbpClaimTypes.UserId, userId.Value.ToString())
        };

        if (!string.IsNullOrWhiteSpace(userName))
        {
            claims.Add(new Claim(AbpClaimTypes.UserName, userName));
        }

        return currentPrincipalAccessor.Change(new ClaimsPrincipal(new ClaimsIdentity(claims.ToArray())));
    }
}
