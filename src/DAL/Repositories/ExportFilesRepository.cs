/*
 * Repository for imported files that adds GetFullModels, which returns each file matching a
 * predicate together with its transactions.
 */
using System.Linq.Expressions;
using DAL.Entities;
using DAL.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace DAL.Repositories
{
    public class ExportFilesRepository(RentalContext context) : Repository<ExportFiles>(context), IFullModelRepository<ExportFiles>
    {
        public async Task<IEnumerable<ExportFiles>> GetFullModels(Expression<Func<ExportFiles, bool>> predicate)
        {
            // Include comes before Where, so the filtered files arrive with Transactions loaded in
            // the same query.
            return await _set.Include(x => x.Transactions).Where(predicate).ToListAsync();
        }
    }
}
