/*
 * Marks a type with a settable platform id and a hashed id whose setter is protected.
 */
namespace Melteria
{
    public interface IHasPlatformUniqueId
    {
        string PlatformUniqueId { get; set; }

        string HashedId { get; protected set; }
    }
}
