using System.Drawing;
using System.IO;

namespace ActivePneAcquisition
{
	/// <summary>
	/// The windows' icon (a blank placeholder). Every call hands out a new Icon, because some
	/// windows dispose the one they got.
	/// </summary>
	internal static class IconProvider
	{
		public static Icon GetIcon()
		{
			using (Stream stream = typeof(IconProvider).Assembly.GetManifestResourceStream("BriteFen.Resources.AutoTuningTool.ico"))
			{
				return new Icon(stream);
			}
		}

		public static Icon Icon32
		{
			get { return GetIcon(); }
		}
	}
}
