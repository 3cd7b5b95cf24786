/*
 * Input for a new document; the constructor presets CreateTime to the current UTC time.
 */
namespace BLL.DTO.Documents
{
    public class DocumentCreateDTO
    {
        public DateTime CreateTime { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }

        public DocumentCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
        }
    }
}
