/*
 * User read model that implements IUser, so it can be passed wherever only Id, Email and Role are
 * needed. It adds names, phone and status.
 */
using Common.Enums;
using Common.Interfaces;

namespace BLL.DTO.Users
{
    public class UserDTO : IUser
    {
        public int Id { get; set; }

        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public string? Email { get; set; }

        public string? PhoneNumber { get; set; }

        public UserStatus Status { get; set; }

        public Role Role { get; set; }
    }
}
