/*
 * Marks a type as carrying a settable active flag.
 */
namespace Melteria
{
    public interface IIsActive
    {
        bool IsActive { get; set; }
    }
}
