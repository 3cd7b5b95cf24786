/*
 * Login and refresh-token operations; in the tests Login and VerifyRefreshToken yield null for
 * blocked accounts or wrong credentials.
 */
using BLL.DTO.Users;
using Common.Interfaces;

namespace BLL.Interfaces
{
    public interface ILoginService
    {
        Task<UserDTO> Login(string email, string password);

        Task<string> ResetPassword(string email);

        Task UpdateRefreshToken(int? userId, string refreshToken, TimeSpan refreshTokenLifeTimeInMinutes);

        Task<IUser?> VerifyRefreshToken(string refreshToken);
    }
}
