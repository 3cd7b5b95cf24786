/*
 * Flat queries that eagerly load related data in a single call.
 */
using System.Linq.Expressions;
using DAL.Entities;
using DAL.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace DAL.Repositories
{
    public class FlatRepository(RentalContext context) : Repository<Flat>(context), IFullModelRepository<Flat>
    {
        public async Task<IEnumerable<Flat>> GetFullModels(Expression<Func<Flat, bool>> predicate)
        {
            // RentalContracts is included twice because each ThenInclude follows one branch, here
            // Tenant and then Employee. Expenses and invoices come along too, and the predicate
            // filters the flats themselves.
            return await _set
                .Include(x => x.Expenses)
                .Include(x => x.RentalContracts).ThenInclude(x => x.Tenant)
                .Include(x => x.RentalContracts).ThenInclude(x => x.Employee)
                .Include(x => x.Invoices)
                .Where(predicate)
                .ToListAsync();
        }
    }
}
