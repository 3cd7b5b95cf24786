/*
 * Contract state; Active is 0, so a contract whose status is never set counts as active.
 */
namespace Common.Enums
{
    public enum RentalContractStatus
    {
        Active,
        Closed
    }
}
