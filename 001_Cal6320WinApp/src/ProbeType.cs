/*
 * Kinds of probe. Unknown is zero, the value an unset field holds.
 */
namespace Cal6320WinApp
{
    public enum ProbeType
    {
        Unknown = 0,
        Main = 1,
        Branch = 2,    
        Pulse = 3,
        Alt = 4
    }
}
