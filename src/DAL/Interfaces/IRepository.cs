/*
 * Generic async data access for one entity type: list all, find by id or predicate, and create,
 * update or delete by id or predicate.
 */
using System.Linq.Expressions;

namespace DAL.Interfaces
{
    public interface IRepository<T> where T : class
    {
        Task<IEnumerable<T>> GetAll();

        Task<T> GetByID(int id);

        Task<IEnumerable<T>> GetByPredicate(Expression<Func<T, bool>> predicate);

        Task Create(T item);

        Task Update(T item);

        Task Delete(int id);

        Task Delete(Expression<Func<T, bool>> predicate);
    }
}
