/*
 * Exposes the inherited GetByID under the int GetById that IUserRepository declares.
 */
using DAL.Entities;
using DAL.Interfaces;

namespace DAL.Repositories
{
    public class UserRepository(RentalContext context) : Repository<User>(context), IUserRepository
    {
        public Task<User> GetById(int id)
        {
            return GetByID(id);
        }
    }
}
