/*
 * Enumerates contact information kinds, numbered 1 through 5.
 */
namespace Melteria
{
    public enum ContactInfo
    {
        NationalId = 1,

        PhoneNumber = 2,

        MobileNumber = 3,

        Mail = 4,

        Address = 5,
    }
}
