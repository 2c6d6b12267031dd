/*
 * Meter-constant values that SFGPresets maps to labels; there, 0.0 means undefined.
 */
namespace Cal6320WinApp
{
    public class SFGMC
    {
        public const double Undefined = 0.0;
        public const double MC1KH = 1.0;
        public const double MC5KH = 5.0;
        public const double MC10KH = 10.0;
        public const double MC40KH = 40.0;
    }
}
