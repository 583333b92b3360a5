/*
 * Holds five role names as string constants, each spelled the same as its field.
 */
namespace Melteria
{
    public class UserRolesConst
    {
        public const string ReferringPhysician = "ReferringPhysician";
        public const string PerformingPhysician = "PerformingPhysician";
        public const string Patient = "Patient";
        public const string Reception = "Reception";
        public const string SystemAdmin = "SystemAdmin";
    }
}
