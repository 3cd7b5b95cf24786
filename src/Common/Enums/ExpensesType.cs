/*
 * Expense kinds, numbered from 0 (Rent) to 4 (Assessment) in declaration order.
 */
namespace Common.Enums
{
    public enum ExpensesType
    {
        Rent,
        Administrations,
        Utilities,
        Gas,
        Assessment
    }
}
