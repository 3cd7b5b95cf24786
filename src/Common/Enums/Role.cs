/*
 * User roles; the first member, numbered 0, is the Role of any user object whose role is never
 * set.
 */
namespace Common.Enums
{
    public enum Role
    {
        Мanager,
        Tenant,
        Employee
    }
}
