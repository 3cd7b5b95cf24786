/*
 * Input for adding equipment to a flat; CreateTime defaults to the current UTC time at
 * construction.
 */
namespace BLL.DTO.Equipment
{
    public class EquipmentCreateDTO
    {
        public DateTime CreateTime { get; set; }

        public string? Name { get; set; }

        public string? Description { get; set; }

        public int FlatId { get; set; }

        public EquipmentCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
        }
    }
}
