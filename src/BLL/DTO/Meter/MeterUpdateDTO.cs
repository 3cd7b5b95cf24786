/*
 * Changes to an existing meter, found by Id; time and flat are not included.
 */
using Common.Enums;

namespace BLL.DTO.Meter
{
    public class MeterUpdateDTO
    {
        public int Id { get; set; }

        public MeterType Type { get; set; }

        public MeterCategory Category { get; set; }

        public decimal Value { get; set; }
    }
}
