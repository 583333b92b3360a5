// Stand-in for the ABP package Volo.Abp.Auditing.Contracts, which the registry does not serve.
using System;

namespace Volo.Abp.Auditing;

public interface IHasCreationTime
{
    DateTime CreationTime { get; }
}
