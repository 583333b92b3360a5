// Stand-in for the ABP package Volo.Abp.Ddd.Domain.Shared, which the registry does not serve.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class EntityEto<TKey>
{
    public TKey Id { get; set; }
}
