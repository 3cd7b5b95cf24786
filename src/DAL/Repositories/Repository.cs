/*
 * Generic EF Core repository over one DbSet taken from the shared RentalContext; its methods read
 * or stage changes on the context, and none calls SaveChanges, so whoever owns the context must
 * save afterwards.
 */
using System.Linq.Expressions;
using DAL.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace DAL.Repositories
{
    public class Repository<T>(RentalContext context) : IRepository<T> where T : class
    {
        protected readonly DbSet<T> _set = context.Set<T>();

        public async Task<IEnumerable<T>> GetAll()
        {
            return await _set.ToListAsync();
        }

        public async Task<T> GetByID(int id)
        {
            // FindAsync returns an entity this context already tracks before querying the
            // database, and null when no row has the id; the ! only silences the nullable warning.
            return (await _set.FindAsync(id))!;
        }

        public async Task<IEnumerable<T>> GetByPredicate(Expression<Func<T, bool>> predicate)
        {
            return await _set.Where(predicate).ToListAsync();
        }

        public async Task Create(T item)
        {
            await _set.AddAsync(item);
        }

        public Task Update(T item)
        {
            _set.Update(item);
            return Task.CompletedTask;
        }

        public async Task Delete(int id)
        {
            var item = await _set.FindAsync(id);
            if (item != null)
            {
                _set.Remove(item);
            }
        }

        public async Task Delete(Expression<Func<T, bool>> predicate)
        {
            // Loads every match first, then marks them all for removal; an empty match removes
            // nothing.
            _set.RemoveRange(await _set.Where(predicate).ToListAsync());
        }
    }
}
