/*
 * Input for a new flat: its InternalId, address and owning landlord's Id.
 */
namespace BLL.DTO.Flats
{
    public class FlatCreateDTO
    {
        public int InternalId { get; set; }

        public string? Address { get; set; }

        public int LandlordId { get; set; }
    }
}
