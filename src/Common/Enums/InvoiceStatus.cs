/*
 * Invoice state; NotPaid is 0 and so is the default value.
 */
namespace Common.Enums
{
    public enum InvoiceStatus
    {
        NotPaid,
        Paid
    }
}
