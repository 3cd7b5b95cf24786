/*
 * Account state; the tests show Blocked accounts cannot log in.
 */
namespace Common.Enums
{
    public enum UserStatus
    {
        Active,
        Blocked
    }
}
