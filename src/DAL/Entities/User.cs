/*
 * Stored account that Tenant derives from: profile, status, role, a salted password hash, and a
 * single refresh token with an optional expiry time, so a user has at most one current token.
 */
using Common.Enums;

namespace DAL.Entities
{
    public class User
    {
        public int Id { get; set; }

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

        public string? RefreshToken { get; set; }

        public DateTime? ExpiresAt { get; set; }
    }
}
