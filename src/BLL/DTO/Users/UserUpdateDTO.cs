/*
 * Profile changes for any user, including a plain Password that the tests show replacing the old
 * one at login; the constructor stamps UpdateTime in UTC.
 */
namespace BLL.DTO.Users
{
    public class UserUpdateDTO
    {
        public int Id { get; set; }

        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public string? Email { get; set; }

        public string? PhoneNumber { get; set; }

        public string? Password { get; set; }

        public DateTime UpdateTime { get; set; }

        public UserUpdateDTO()
        {
            UpdateTime = DateTime.UtcNow;
        }
    }
}
