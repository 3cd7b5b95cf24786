/*
 * Stored document with title, description and creation time; it has no flat link.
 */
namespace DAL.Entities
{
    public class Document
    {
        public int Id { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
