/*
 * xUnit tests pin down, one test per job, what the library's extension methods and normalizer
 * return, edge cases included. Most tests call static extensions on plain in-memory values, but J3
 * boots MelteriaModule through AbpApplicationFactory to resolve the normalizer from its container.
 * J4 reuses the shared Orders query, which is listed in an order that matches neither expected
 * result. J1 nests accessor scopes to check that disposing each scope restores the principal it
 * replaced.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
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
using Xunit;

public class JobTests
{
    private record Order(string Name, DateTime CreationTime) : IHasCreationTime;

    /// <summary>
    /// Each order has a distinct creation month, so c is newest, then a, then b, while by name the
    /// descending order is c, b, a.
    /// </summary>
    private static readonly IQueryable<Order> Orders = new[]
    {
        new Order("b", new DateTime(2026, 1, 1)), new Order("c", new DateTime(2026, 3, 1)), new Order("a", new DateTime(2026, 2, 1))
    }.AsQueryable();

    [Fact]
    public void J1_Change_RunsAsTheUserAndRestoresTheEarlierPrincipal()
    {
        // Each accessor holds its own AsyncLocal, so a fresh instance starts with no principal and
        // shares nothing with other tests.
        var accessor = new CurrentPrincipalAccessor();
        var earlier = new ClaimsPrincipal();
        // A known outer principal lets the test check by reference that the inner scope restores
        // it.
        using (accessor.Change(earlier))
        {
            var userId = Guid.NewGuid();
            using (accessor.Change(userId, "alice"))
            {
                Assert.Equal(userId.ToString(), accessor.Principal.FindFirst(AbpClaimTypes.UserId)?.Value);
                Assert.Equal("alice", accessor.Principal.FindFirst(AbpClaimTypes.UserName)?.Value);
            }
            // Disposing the inner scope ran the Scope callback, which put back the parent captured
            // when Change was called.
            Assert.Same(earlier, accessor.Principal);

            // Without a name the principal carries a user id but no UserName claim.
            using (accessor.Change(userId))
            {
                Assert.Null(accessor.Principal.FindFirst(AbpClaimTypes.UserName));
            }
            // A null user id is rejected with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => accessor.Change(null, "alice"));
        }
    }

    [Fact]
    public void J2_ConvertToIntList_GivesZeroForTextThatDoesNotParse()
    {
        // The unparsable entry becomes 0 rather than being dropped, so the output keeps the
        // input's length.
        Assert.Equal(new[] { 7, 0, -3 }, new[] { "7", "x", "-3" }.ConvertToIntList());
    }

    [Fact]
    public async Task J3_Normalizer_FromTheModule_NormalizesAndHashes()
    {
        Environment.SetEnvironmentVariable("Abp__Telemetry__IsEnabled", "false");
        using var app = await AbpApplicationFactory.CreateAsync<MelteriaModule>();
        await app.InitializeAsync();
        var normalizer = app.ServiceProvider.GetRequiredService<IAbpExtStringNormalizer>();

        // All whitespace, tabs and newlines included, is removed and capitals are lowered. The
        // decomposed e with its combining accent must also equal the é in the expected text.
        Assert.Equal("caféaulait", normalizer.Normalize(" Cafe\u0301\t AU LAIT\n"));
        // Whitespace-only input gives the empty string, not null.
        Assert.Equal("", normalizer.Normalize(" \t"));
        var hash = SHA256.HashData(Encoding.UTF8.GetBytes("caféaulait"));
        // The expected hash is SHA-256 of the normalized UTF-8 bytes, so CreateHash normalizes
        // first and differently spaced or cased text hashes alike.
        Assert.Equal(hash, normalizer.CreateHash("Café au lait"));
        // The string form is the same 32 bytes as 64 lowercase hex characters.
        Assert.Equal(Convert.ToHexStringLower(hash), normalizer.CreateHashString("Café au lait"));
    }

    [Fact]
    public void J4_ApplySorting_OrdersByTheTextOrNewestFirst()
    {
        Assert.Equal(new[] { "c", "b", "a" }, Orders.ApplySorting("Name desc").Select(o => o.Name));
        Assert.Equal(new[] { "c", "a", "b" }, Orders.ApplySorting(null).Select(o => o.Name));
    }

    [Fact]
    public void J5_ApplyPaging_SkipsThenTakesTenByDefault()
    {
        var numbers = Enumerable.Range(1, 30).AsQueryable();
        // Skip 5 then the default take of 10 gives 6 to 15.
        Assert.Equal(Enumerable.Range(6, 10), numbers.ApplyPaging(5));
        Assert.Equal(Enumerable.Range(6, 10), numbers.ApplyPaging(5, null));
        // A null skip returns the very same query instance, not a copy.
        Assert.Same(numbers, numbers.ApplyPaging(null));
    }

    [Fact]
    public void J6_GetTanantAuthorizationUrl_PutsTheTenantBeforeTheHost()
    {
        // In-memory configuration keeps the test independent of environment variables.
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["AuthServer:Authority"] = "https://auth.test" }).Build();

        Assert.Equal("https://acme.auth.test", configuration.GetTanantAuthorizationUrl(new CurrentTenant { Id = Guid.NewGuid(), Name = "acme" }));
        // A tenant without an Id is not available, so the authority comes back unchanged.
        Assert.Equal("https://auth.test", configuration.GetTanantAuthorizationUrl(new CurrentTenant()));
        // An available tenant without a name cannot be put into the host, so this throws.
        Assert.Throws<UserFriendlyException>(() => configuration.GetTanantAuthorizationUrl(new CurrentTenant { Id = Guid.NewGuid() }));
    }

    [Fact]
    public void J7_FindTenantName_IsNullWhenMissingOrBlank()
    {
        Assert.Equal("acme", new ClaimsIdentity(new[] { new Claim("TenantName", "acme") }).FindTenantName());
        // A blank claim value counts as missing.
        Assert.Null(new ClaimsIdentity(new[] { new Claim("TenantName", " ") }).FindTenantName());
        Assert.Null(new ClaimsIdentity().FindTenantName());
    }

    [Fact]
    public void J8_FindBranchId_IsNullWhenNotAGuid()
    {
        var branchId = Guid.NewGuid();
        Assert.Equal(branchId, new ClaimsIdentity(new[] { new Claim("BranchId", branchId.ToString()) }).FindBranchId());
        // A value that is not a Guid gives null instead of throwing.
        Assert.Null(new ClaimsIdentity(new[] { new Claim("BranchId", "main") }).FindBranchId());
    }

    [Fact]
    public void J9_GetBranchIdFromToken_ReadsTheBearerToken()
    {
        // The branch value need not be a Guid here, because the token path returns the raw claim
        // text.
        var jwt = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(claims: new[] { new Claim("BranchId", "b-1") }));
        Assert.Equal("b-1", new StringValues("Bearer " + jwt).GetBranchIdFromToken());
        // An empty header value gives null.
        Assert.Null(StringValues.Empty.GetBranchIdFromToken());
    }
}
