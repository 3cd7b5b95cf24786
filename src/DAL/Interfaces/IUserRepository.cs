/*
 * User repository that adds a GetById taking a non-nullable int.
 */
using DAL.Entities;

namespace DAL.Interfaces
{
    public interface IUserRepository : IRepository<User>
    {
        Task<User> GetById(int id);
    }
}
