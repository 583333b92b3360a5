// Stand-in for the ABP package Volo.Abp.Security, which the registry does not serve:
// only what the library calls, and one working accessor that a caller hands in.
using System;
using System.Security.Claims;
using System.Threading;

namespace Volo.Abp.Security.Claims;

public static class AbpClaimTypes
{
    public static string UserId { get; } = ClaimTypes.NameIdentifier;

    public static string UserName { get; } = ClaimTypes.Name;
}

public interface ICurrentPrincipalAccessor
{
    ClaimsPrincipal Principal { get; }

    IDisposable Change(ClaimsPrincipal principal);
}

/// <summary>Keeps the principal for the current async flow.</summary>
public class CurrentPrincipalAccessor : ICurrentPrincipalAccessor
{
    private readonly AsyncLocal<ClaimsPrincipal> _current = new AsyncLocal<ClaimsPrincipal>();

    public ClaimsPrincipal Principal => _current.Value;

    public IDisposable Change(ClaimsPrincipal principal)
    {
        var parent = _current.Value;
        _current.Value = principal;
        return new Scope(() => _current.Value = parent);
    }

    private sealed class Scope : IDisposable
    {
        private readonly Action _onDispose;

        public Scope(Action onDispose) => _onDispose = onDispose;

        public void Dispose() => _onDispose();
    }
}
