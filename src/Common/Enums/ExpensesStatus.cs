/*
 * Values follow declaration order (Active 0, NotPaid 1, Paid 2), so reordering changes stored
 * meanings.
 */
namespace Common.Enums
{
    public enum ExpensesStatus
    {
        Active,
        NotPaid,
        Paid
    }
}
