/*
 * Enumerates commission kinds: a fixed value or a percentage, each added or deducted.
 */
namespace Melteria
{
    public enum CommissionType
    {
        ValueAdd = 1,

        ValueDeduct = 2,

        PercentageAdd = 3,

        PercentageDeduct = 4
    }


}
