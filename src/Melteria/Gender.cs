/*
 * Enumerates two gender values numbered from 1, so the default 0 matches neither.
 */
namespace Melteria;

public enum Gender
{
    Male = 1,

    Female = 2
}
