/*
 * Wraps a device connection in a ScanSession, passing false as its second constructor argument.
 */
using A;
using App.Calibration;

namespace App.DeviceTests
{
    internal class ReadoutSession : ScanSession
    {
        public ReadoutSession(DeviceConnection connection) : base(connection, false)
        {
        }
    }
}
