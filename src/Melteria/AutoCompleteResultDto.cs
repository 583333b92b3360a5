/*
 * Carries an id and the text shown for one autocomplete match.
 */
using System;

namespace Melteria;

public class AutoCompleteResultDto
{
    public Guid Id { get; set; }
 
    public string DisplayValue { get; set; }
}
