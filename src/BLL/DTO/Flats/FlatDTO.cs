/*
 * Read model of a flat: Id, InternalId, address and the owning LandlordId.
 */
namespace BLL.DTO.Flats
{
    public class FlatDTO
    {
        public int Id { get; set; }

        public int InternalId { get; set; }

        public string? Address { get; set; }

        public int LandlordId { get; set; }
    }
}
