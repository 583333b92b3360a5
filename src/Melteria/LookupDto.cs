/*
 * Holds the id, code, name and secondary-language name for one lookup entry.
 */
using System;

namespace Melteria;

public class LookupDto 
{
    public Guid Id { get;set; }

    public string Code { get; set; }

    public string Name { get; set; }
    
    public string SecondaryLanguageName { get; set; }
}
