/*
 * Repository that adds a filtered query returning entities together with related data.
 */
using System.Linq.Expressions;

namespace DAL.Interfaces
{
    public interface IFullModelRepository<T> : IRepository<T> where T : class
    {
        Task<IEnumerable<T>> GetFullModels(Expression<Func<T, bool>> predicate);
    }
}
