/*
 * Equipment item on a flat; FlatId is the foreign key, and the virtual Flat loads lazily.
 */
namespace DAL.Entities
{
    public class Equipment
    {
        public int Id { get; set; }

        public string? Name { get; set; }

        public string? Description { get; set; }

        public DateTime CreateTime { get; set; }

        public int FlatId { get; set; }

        public virtual Flat? Flat { get; set; }
    }
}
