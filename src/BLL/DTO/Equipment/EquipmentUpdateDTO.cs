/*
 * Update input for equipment; it changes only the name and description of the given Id.
 */
namespace BLL.DTO.Equipment
{
    public class EquipmentUpdateDTO
    {
        public int Id { get; set; }

        public string? Name { get; set; }

        public string? Description { get; set; }
    }
}
