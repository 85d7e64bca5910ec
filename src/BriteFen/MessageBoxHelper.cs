using System.Windows.Forms;

namespace BriteFen
{
	internal static class MessageBoxHelper
	{
		/// <summary>
		/// Shows a status message to the user.
		/// </summary>
		public static void DisplayStatus(string message, string caption = "")
		{
			MessageBox.Show(message, caption);
		}
	}
}
