/*
 * Reads a user by id and applies profile updates.
 */
using BLL.DTO.Users;

namespace BLL.Interfaces
{
    public interface IUserService
    {
        Task<UserDTO> GetById(int id);

        Task Update(UserUpdateDTO item);
    }
}
