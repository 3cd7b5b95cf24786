/*
 * Input for recording an inspection on a flat; CreateTime defaults to the current UTC time at
 * construction.
 */
namespace BLL.DTO.Inspection
{
    public class InspectionCreateDTO
    {
        public DateTime CreateTime { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }

        public int FlatId { get; set; }

        public InspectionCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
        }
    }
}
