/*
 * Expense operations keyed by flat or expense id, including a lookup of the tenant for an expense
 * and invoice generation for a flat.
 */
using BLL.DTO.Expenses;
using BLL.DTO.Tenant;

namespace BLL.Interfaces
{
    public interface IExpensesService : IService<ExpensesDTO>
    {
        Task<IEnumerable<ExpensesDTO>> GetAllByFlatId(int flatId);

        Task<TenantDTO> GetTenantByExpensesId(int id);

        /// <summary>
        /// Returns a notification object rather than a bare id; the sample program reads its
        /// expensesId and Value.
        /// </summary>
        Task<ExpensesNotifyDTO> Create(ExpensesCreateDTO item);

        Task GenerateNewTenantInvoices(int flatId);

        Task<IEnumerable<ExpensesDTO>> GetTenantInvoicr(int flatId);

        Task Update(ExpensesUpdateDTO item);
    }
}
