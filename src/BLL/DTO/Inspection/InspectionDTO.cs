/*
 * Read model of an inspection: id, creation time, title and description, with no flat.
 */
namespace BLL.DTO.Inspection
{
    public class InspectionDTO
    {
        public int Id { get; set; }

        public DateTime CreateTime { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }
    }
}
