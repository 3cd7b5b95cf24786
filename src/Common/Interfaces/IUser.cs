/*
 * Minimal read-only view of a user: id, email and role.
 */
using Common.Enums;

namespace Common.Interfaces
{
    public interface IUser
    {
        int Id { get; }

        string? Email { get; }

        Role Role { get; }
    }
}
