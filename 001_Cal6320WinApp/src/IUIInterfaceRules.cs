using System.Drawing;
using System.IO;

namespace Cal6320WinApp
{
    /// <summary>
    /// What the program gives the login and about dialogs: its name, images, icon and licence.
    /// </summary>
    public interface IUIInterfaceRules
    {
        string ProgramName { get; }
        Stream PIcon { get; }
        Image AboutImage { get; }
        Image LoginImage { get; }
        FileStream LoginStream { get; }
    }
}
