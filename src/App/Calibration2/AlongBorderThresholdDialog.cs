using System.Drawing;

using A;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Threshold adjustment along the border: the four edge lines of the channel window (left,
	/// right, top, bottom) are the regions to touch.
	/// </summary>
	internal class AlongBorderThresholdDialog : TouchThresholdDialog
	{
		private static readonly RectangleF[] Border =
		{
			new RectangleF(0, 0, 0, 1), new RectangleF(1, 0, 0, 1), new RectangleF(0, 0, 1, 0), new RectangleF(0, 1, 1, 0),
		};

		public AlongBorderThresholdDialog(DeviceConnection device, IResultSink sink, bool oneShot, int signalPercentage, bool triggerByProcessedData, int processedDataTrigger)
			: base(device, sink, oneShot, "msgThresholdAdjustmentWarning", signalPercentage, triggerByProcessedData, processedDataTrigger)
		{
		}

		protected override RectangleF[] Regions
		{
			get { return Border; }
		}
	}
}
