/*
 * Reading on a flat with type, category, value and creation time; Flat loads lazily.
 */
using Common.Enums;

namespace DAL.Entities
{
    public class Meter
    {
        public int Id { get; set; }

        public DateTime CreateTime { get; set; }

        public MeterType Type { get; set; }

        public MeterCategory Category { get; set; }

        public decimal Value { get; set; }

        public int FlatId { get; set; }

        public virtual Flat? Flat { get; set; }
    }
}
