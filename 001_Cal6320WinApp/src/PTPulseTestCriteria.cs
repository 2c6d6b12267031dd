/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace Cal6320WinApp
{
	public class PTPulseTestCriteria
	{
		public PTPulseTestCriteria()
		{
		}
	}
}
