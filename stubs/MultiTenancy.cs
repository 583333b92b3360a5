// Stand-in for the ABP package Volo.Abp.MultiTenancy, which the registry does not serve:
// only what the library calls, and one working current tenant that a caller hands in.
using System;

namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant
{
    Guid? TenantId { get; }
}

public interface ICurrentTenant
{
    bool IsAvailable { get; }

    string Name { get; }
}

public class CurrentTenant : ICurrentTenant
{
    public Guid? Id { get; set; }

    public string Name { get; set; }

    public bool IsAvailable => Id.HasValue;
}
