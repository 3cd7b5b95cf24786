/*
 * Update input for a flat; without LandlordId, it cannot change the owner.
 */
namespace BLL.DTO.Flats
{
    public class FlatUpdateDTO
    {
        public int Id { get; set; }

        public int InternalId { get; set; }

        public string? Address { get; set; }
    }
}
