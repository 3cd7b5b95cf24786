/*
 * Read-side employee view; it has no PasswordHash or Salt properties, so credentials cannot reach
 * callers through it.
 */
using Common.Enums;

namespace BLL.DTO.Employees
{
    public class EmployeeDTO
    {
        public int Id { get; set; }

        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public string? Email { get; set; }

        public string? PhoneNumber { get; set; }

        public UserStatus Status { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public Role Role { get; set; }

        public string? Comment { get; set; }
    }
}
