/*
 * Wraps a device connection in a ScanSession, passing true as its second constructor argument.
 */
using A;
using App.Calibration;

namespace App.DeviceTests
{
    internal class ReadoutSessionCN : ScanSession
    {
        public ReadoutSessionCN(DeviceConnection connection) : base(connection, true)
        {
        }
    }
}
