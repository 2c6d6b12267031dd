namespace Cal6320WinApp
{
    /// <summary>
    /// The user's defaults for this program.
    /// </summary>
    public class UserDefaults
    {
        /// <summary>
        /// Name of the network interface discovery uses; empty for the default interface.
        /// </summary>
        public string PreferredNetIf { get; set; }
    }

    public partial class Cal6320WinApp
    {
        public UserDefaults UDF { get; set; } = new UserDefaults();
    }
}
