/*
 * Returned when an expense is created: its id, the tenant to notify and a sum.
 */
using BLL.DTO.Tenant;

namespace BLL.DTO.Expenses
{
    public class ExpensesNotifyDTO
    {
        public int expensesId { get; set; }

        public TenantDTO Tenant { get; set; }

        public decimal? Value { get; set; }
    }
}
