/*
 * Marks a type carrying a name, a secondary-language name and a description.
 */
namespace Melteria
{
    public interface IHasNameAndDescription
    {
        string Name { get; set; }

        string SecondaryLanguageName { get; set; }

        string Description { get; set; }
    }
}
