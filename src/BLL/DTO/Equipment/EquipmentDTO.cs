/*
 * Read model of equipment: id, creation time, name and description, with no flat.
 */
namespace BLL.DTO.Equipment
{
    public class EquipmentDTO
    {
        public int Id { get; set; }

        public DateTime CreateTime { get; set; }

        public string? Name { get; set; }

        public string? Description { get; set; }
    }
}
