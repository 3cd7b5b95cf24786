/*
 * Input for creating a meter entry for the flat given by FlatId; the constructor stamps CreateTime
 * with UTC now.
 */
using Common.Enums;

namespace BLL.DTO.Meter
{
    public class MeterCreateDTO
    {
        public DateTime CreateTime { get; set; }

        public MeterType Type { get; set; }

        public MeterCategory Category { get; set; }

        public decimal Value { get; set; }

        public int FlatId { get; set; }

        public MeterCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
        }
    }
}
