/*
 * Stored inspection record tied to one flat by FlatId and the Flat navigation.
 */
namespace DAL.Entities
{
    public class Inspection
    {
        public int Id { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }

        public DateTime CreateTime { get; set; }

        public int FlatId { get; set; }

        public virtual Flat? Flat { get; set; }
    }
}
