/*
 * Describes a user as a distributed event payload published under the event name "LocalUser". It
 * carries the tenant id, profile fields, an active flag, creator and modifier ids and role names.
 * IMultiTenant ties the payload to ABP tenant handling.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.EventBus;
using Volo.Abp.MultiTenancy;

namespace Melteria;

[EventName("LocalUser")]
public  class LocalUserEto: EntityEto<Guid>, IMultiTenant
{
    public int EntityVersion { get; set; }

    /// <summary>
    /// Current tenant id.
    /// </summary>
    public Guid? TenantId { get; set; }

    public string UserName { get; set; }

    public string Name { get; set; }

    public string Surname { get; set; }

    public string Email { get; set; }

    public string PhoneNumber { get; set; }

    public bool IsActive { get; set; }

    public Guid? CreatorId { get; set; }

    public Guid? LastModifierId { get; set; }

    /// <summary>
    /// No initializer is given, so Roles stays null unless it is set.
    /// </summary>
    public ICollection<string> Roles { get; set; }
}
