/*
 * Payment outcome; PaymentReceived is 0 and so the default.
 */
namespace Common.Enums
{
    public enum TransactionStatus
    {
        PaymentReceived,
        ErrorPayment
    }
}
