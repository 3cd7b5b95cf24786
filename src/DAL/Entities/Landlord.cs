/*
 * User subtype that adds the AccountNumber that the sample uses when creating expenses.
 */
namespace DAL.Entities
{
    public class Landlord : User
    {
        public string? AccountNumber { get; set; }
    }
}
