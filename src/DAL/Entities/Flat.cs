/*
 * Flat owned by one landlord, with its expenses, rental contracts and invoices. The collections
 * start empty, so new flats can be filled directly. Because they are virtual, they load lazily
 * through proxies, or eagerly through FlatRepository.GetFullModels.
 */
namespace DAL.Entities
{
    public class Flat
    {
        public int Id { get; set; }

        public int InternalId { get; set; }

        public string? Address { get; set; }

        public int LandlordId { get; set; }

        public virtual Landlord? Landlord { get; set; }

        public virtual IList<Expenses> Expenses { get; set; } = new List<Expenses>();

        public virtual IList<RentalContract> RentalContracts { get; set; } = new List<RentalContract>();

        public virtual IList<Invoice> Invoices { get; set; } = new List<Invoice>();
    }
}
