// The library's example: a caller's part in each job of the library, one line each.
// The accessor and the current tenant are the working stand-ins from stubs/.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Melteria;
using Melteria.Masterdata.Extensions;
using Melteria.Shared.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Security.Claims;

// Both variables are set before the application is created, so configuration read from the
// environment sees them. The double underscore stands for a colon, so the second one supplies
// AuthServer:Authority.
Environment.SetEnvironmentVariable("Abp__Telemetry__IsEnabled", "false");
Environment.SetEnvironmentVariable("AuthServer__Authority", "https://auth.example.test");
// InitializeAsync must finish before services are resolved from app.ServiceProvider.
using var app = await AbpApplicationFactory.CreateAsync<MelteriaModule>();
await app.InitializeAsync();

var accessor = new CurrentPrincipalAccessor();
// Disposing the scope restores the principal held before, here none.
using (accessor.Change(Guid.NewGuid(), "alice"))
{
    Console.WriteLine($"J1 run as: {accessor.Principal.FindFirst(AbpClaimTypes.UserName).Value} ({accessor.Principal.FindFirst(AbpClaimTypes.UserId).Value})");
}

// Text that does not parse becomes 0, so this prints 7, 0, -3.
Console.WriteLine($"J2 ints: {string.Join(", ", new[] { "7", "x", "-3" }.ConvertToIntList())}");

// Decomposed accent, doubled spaces and capitals all fold away, giving caféaulait.
var text = " Cafe\u0301  AU LAIT ";
var normalizer = app.ServiceProvider.GetRequiredService<IAbpExtStringNormalizer>();
Console.WriteLine($"J3 normalized: {normalizer.Normalize(text)}, hash: {normalizer.CreateHashString(text)}");

var orders = new[] { new Order("b", DateTime.Today.AddDays(-2)), new Order("c", DateTime.Today.AddDays(-1)), new Order("a", DateTime.Today) }.AsQueryable();
// Name desc gives c, b, a, while no sort text falls back to newest first: a, c, b.
Console.WriteLine($"J4 by Name desc: {string.Join(", ", orders.ApplySorting("Name desc").Select(o => o.Name))}; newest first: {string.Join(", ", orders.ApplySorting(null).Select(o => o.Name))}");
// Skipping 10 of 1 to 100 and taking 5 prints 11 to 15.
Console.WriteLine($"J5 page (skip 10, take 5): {string.Join(", ", Enumerable.Range(1, 100).AsQueryable().ApplyPaging(10, 5))}");

var configuration = app.ServiceProvider.GetRequiredService<IConfiguration>();
// The Id makes the tenant available, and its name then goes before the authority's host.
Console.WriteLine($"J6 sign-in address: {configuration.GetTanantAuthorizationUrl(new CurrentTenant { Id = Guid.NewGuid(), Name = "acme" })}");

var identity = new ClaimsIdentity(new[] { new Claim("TenantName", "acme"), new Claim("BranchId", Guid.NewGuid().ToString()) });
Console.WriteLine($"J7 tenant name: {identity.FindTenantName()}");
Console.WriteLine($"J8 branch: {identity.FindBranchId()}");

var jwt = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(claims: identity.Claims));
Console.WriteLine($"J9 branch from token: {new StringValues("Bearer " + jwt).GetBranchIdFromToken()}");

/// <summary>
/// IHasCreationTime supplies the CreationTime behind the newest-first default.
/// </summary>
record Order(string Name, DateTime CreationTime) : IHasCreationTime;
