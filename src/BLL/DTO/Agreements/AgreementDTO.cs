/*
 * Read model of an agreement: id, creation time, title and description, with no flat link.
 */
namespace BLL.DTO.Agreements
{
    public class AgreementDTO
    {
        public int Id { get; set; }

        public DateTime CreateTime { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }
    }
}
