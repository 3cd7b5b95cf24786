/*
 * Handles user authentication against stored salted hashes, password reset and refresh-token
 * storage and lookup, using the unit of work and AutoMapper. Login and VerifyRefreshToken return
 * null on failure instead of throwing. ResetPassword and UpdateRefreshToken change the loaded user
 * and then call Update and Commit.
 */
using AutoMapper;
using Common.Interfaces;
using Common.Security;
using BLL.DTO.Users;
using BLL.Interfaces;
using DAL.Interfaces;

namespace BLL.Services
{
    public class LoginService : ILoginService
    {
        private readonly IUnitOfWork _uow;
        private readonly IMapper _mapper;

        /// <summary>
        /// Ініціалізує нову інстанцію класу <see cref="LoginService"/>.
        /// </summary>
        /// <param name="uow">Інтерфейс одиниці роботи.</param>
        /// <param name="mapper">Інтерфейс для мапінгу.</param>
        public LoginService(IUnitOfWork uow, IMapper mapper)
        {
            _mapper = mapper;
            _uow = uow;
        }

        /// <inheritdoc/>
        public async Task<UserDTO> Login(string email, string password)
        {
            // If several users share the email, only the first one returned is checked.
            var user = (await _uow.UserRepository.GetByPredicate(x => x.Email == email)).FirstOrDefault();

            if (user is null)
            {
                return null!;
            }

            // The password is rehashed with the salt stored for this user, so a match means it is
            // the same password that was hashed when the hash was saved.
            string enteredPasswordHash = PasswordHash.CreatePasswordHash(password, user!.Salt);

            UserDTO? result = user.PasswordHash == enteredPasswordHash ? _mapper.Map<UserDTO>(user) : null;

            return result;
        }

        /// <inheritdoc/>
        public async Task<string> ResetPassword(string email)
        {
            // An email with no user leaves user null, and the user! access below then throws
            // NullReferenceException.
            var user = (await _uow.UserRepository.GetByPredicate(x => x.Email == email)).FirstOrDefault();

            string newPassword = CodeGenerator.GetSimplePassword();

            // A fresh salt is generated on every reset. The plain new password is returned to the
            // caller and is not stored.
            user!.Salt = PasswordHash.GenerateDynamicSalt();
            user.PasswordHash = PasswordHash.CreatePasswordHash(newPassword, user.Salt);
            user.UpdateTime = DateTime.UtcNow;

            await _uow.UserRepository.Update(user);
            _uow.Commit();

            return newPassword;
        }

        /// <inheritdoc/>
        public async Task UpdateRefreshToken(int? userId, string refreshToken, TimeSpan refreshTokenLifeTimeInMinutes)
        {
            var user = await _uow.UserRepository.GetById(userId!.Value);

            user!.RefreshToken = refreshToken;
            // The TimeSpan is converted through TotalMinutes. For example, a 2-hour span gives 120
            // minutes, so the token expires 2 hours after now in UTC.
            user.ExpiresAt = DateTime.UtcNow.AddMinutes(refreshTokenLifeTimeInMinutes.TotalMinutes);

            await _uow.UserRepository.Update(user);
            _uow.Commit();
        }

        /// <inheritdoc/>
        public async Task<IUser?> VerifyRefreshToken(string refreshToken)
        {
            var user = (await _uow.UserRepository.GetByPredicate(x => x.RefreshToken == refreshToken)).FirstOrDefault();

            // A null or empty token is rejected even if a stored user's token compares equal to
            // it.
            if (user is not null && !string.IsNullOrEmpty(refreshToken))
            {
                return _mapper.Map<UserDTO>(user);
            }

            return null;
        }
    }
}
