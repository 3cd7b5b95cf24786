/*
 * Input for creating an employee account, with profile fields, status, credentials and both
 * timestamps.
 */
using Common.Enums;

namespace BLL.DTO.Employees
{
    public class EmployeeCreateDTO
    {
        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public string? Email { get; set; }

        public string? PhoneNumber { get; set; }

        public UserStatus Status { get; set; }

        public string? PasswordHash { get; set; }

        public string? Salt { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public Role Role { get; set; }

        public string? Comment { get; set; }
        /// <summary>
        /// Presets both timestamps to the current UTC time and Role to Employee; an object
        /// initializer that sets Role runs afterwards and overrides it.
        /// </summary>
        public EmployeeCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
            UpdateTime = DateTime.UtcNow;
            Role = Role.Employee;
        }
    }
}
