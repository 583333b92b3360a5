/*
 * Marks a type as carrying a settable string code.
 */
namespace Melteria
{
    public interface IHasCode
    {
        string Code { get; set; }
    }
}
