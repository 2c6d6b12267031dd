/*
 * Groups two enums used across the program. Unknown is zero in both, and the EntityType values are
 * distinct powers of two, so they can be combined in a bit mask.
 */
namespace Cal6320WinApp
{
    public class Entity
    {
        public Entity()
        {
        }

        public enum EntityType
        {
            Unknown = 0,
            Customer = 1,
            Meter = 2,
            Panel = 4,
            Circuit = 8,
            Probe = 16,
            MeterPoint = 32
        }

        public enum MsrmtType
        {
            Unknown = 0,
            Electricity = 1,
            Gas = 2,
            Water = 4
        }
    }
}
