// Stand-in for the ABP package Volo.Abp.EventBus.Abstractions, which the registry does not serve.
using System;

namespace Volo.Abp.EventBus;

[AttributeUsage(AttributeTargets.Class)]
public class EventNameAttribute : Attribute
{
    public string Name { get; }

    public EventNameAttribute(string name)
    {
        Name = name;
    }
}
