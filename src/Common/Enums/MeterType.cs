/*
 * The four meter kinds: electricity, water, gas and heating.
 */
namespace Common.Enums
{
    public enum MeterType
    {
        Electricity,
        Water,
        Gas,
        Heating
    }
}
