/*
 * Derives the current tenant's auth server address from the configured AuthServer:Authority value
 * by adding the tenant name as a subdomain. With no tenant name, the configured address comes back
 * unchanged.
 */
using System;
using Volo.Abp;
using Volo.Abp.MultiTenancy;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Melteria.Shared.Extensions
{
    public static class TanantAuthorizationUrlExtension
    {
        public static string GetTanantAuthorizationUrl(this IConfiguration configuration, ICurrentTenant currentTenant)
        {
            // An available tenant must have a name, otherwise the call fails with a user-facing
            // error.
            if (currentTenant.IsAvailable == true && currentTenant.Name.IsNullOrWhiteSpace())
            {
                throw new UserFriendlyException("CurrentTenant.Name is null");
            }

            var currentTenantName = currentTenant.Name;
            var baseAuthority = configuration["AuthServer:Authority"];  
            var authority = baseAuthority;
            if (!string.IsNullOrEmpty(currentTenant.Name))
            {
                // Splitting on "//" leaves the scheme in part 0, so the tenant name and a dot go
                // in front of the host in part 1.
                var urlParts = baseAuthority.Split("//");
                authority = $"{urlParts[0]}//{currentTenantName}.{urlParts[1]}";
            }

            return authority;
        }
    }
}
