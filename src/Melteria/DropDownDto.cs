/*
 * Holds an id and a name for one selectable list entry.
 */
using System;

namespace Melteria;

public class DropDownDto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
}
