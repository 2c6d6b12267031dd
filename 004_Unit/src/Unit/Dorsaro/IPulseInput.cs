/*
 * Declares a pulse input with a settable number and scale factor.
 */
namespace Unit.Dorsaro
{
    public interface IPulseInput
    {
        int Number { get; set; }
        double ScaleFactor { get; set; }
    }
}
