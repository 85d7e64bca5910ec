using System.Drawing;

using A;
using Measurements;

namespace App.Calibration2
{
	/// <summary>
	/// Threshold adjustment with fixed spots: the centre of the channel window and the centres of
	/// its four quarters are the regions to touch.
	/// </summary>
	internal class FixedSpotsThresholdDialog : TouchThresholdDialog
	{
		private static readonly RectangleF[] Spots =
		{
			Spot(0.5f, 0.5f), Spot(0.25f, 0.25f), Spot(0.75f, 0.25f), Spot(0.25f, 0.75f), Spot(0.75f, 0.75f),
		};

		public FixedSpotsThresholdDialog(DeviceConnection device, IResultSink sink, bool oneShot, int signalPercentage, bool triggerByProcessedData, int processedDataTrigger)
			: base(device, sink, oneShot, "msgThresholdAdjustmentFixedSpotsWarning", signalPercentage, triggerByProcessedData, processedDataTrigger)
		{
		}

		protected override RectangleF[] Regions
		{
			get { return Spots; }
		}

		private static RectangleF Spot(float x, float y)
		{
			return new RectangleF(x - 0.03f, y - 0.03f, 0.06f, 0.06f);
		}
	}
}
