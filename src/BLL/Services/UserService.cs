/*
 * User service that reads a user by id as a DTO and updates a user in place, rehashing the
 * password only when a new one is supplied.
 */
using AutoMapper;
using BLL.DTO.Users;
using BLL.Interfaces;
using Common.Security;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services;

public class UserService(IUnitOfWork uow, IMapper mapper) : IUserService
{
    private readonly IUnitOfWork _uow = uow;
    private readonly IMapper _mapper = mapper;

    public async Task<UserDTO> GetById(int id)
    {
        var user = await _uow.UserRepository.GetById(id);
        var userDto = _mapper.Map<User, UserDTO>(user);
        return userDto;
    }

    public async Task Update(UserUpdateDTO item)
    {
        var oldItem = await _uow.UserRepository.GetById(item.Id);
        if (oldItem != null)
        {
            var updatedItem = _mapper.Map<UserUpdateDTO, User>(item, oldItem);
            if (item.Password != null)
            {
                // The existing Salt is reused, so only the hash changes; a null Password keeps the
                // hash the mapping left.
                updatedItem.PasswordHash = PasswordHash.CreatePasswordHash(item.Password, oldItem.Salt);
            }
            await _uow.UserRepository.Update(updatedItem);
            _uow.Commit();
        }
    }
}
