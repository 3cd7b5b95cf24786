/*
 * Input for adding an agreement to a flat; CreateTime defaults to the current UTC time at
 * construction.
 */
namespace BLL.DTO.Agreements
{
    public class AgreementCreateDTO
    {
        public DateTime CreateTime { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }

        public int FlatId { get; set; }

        public AgreementCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
        }
    }
}
