/*
 * Shared contract for read-all, get-by-id and delete; both id parameters are nullable.
 */
namespace BLL.Interfaces
{
    public interface IService<T>
    {
        Task<IEnumerable<T>> GetAll();

        Task<T> GetById(int? id);

        Task Delete(int? id);
    }
}
