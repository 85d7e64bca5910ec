using ActivePen.CorrectionEditor;

namespace Firmware
{
	/// <summary>
	/// A flicker-free picture of the touch panel. The threshold dialogs draw on it where to touch.
	/// </summary>
	internal class TouchPanel : BufferedPanel
	{
	}
}
