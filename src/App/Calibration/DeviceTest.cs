namespace App.Calibration
{
    /// <summary>
    /// Base class of a device function test
    /// </summary>
    internal abstract class DeviceTest
    {
        /// <summary>
        /// Run sets the result that ResultCode and ResultMessage report afterwards.
        /// </summary>
        public abstract void Run();

        /// <summary>
        /// Zero means pass; the tests shown report 999 for any failure.
        /// </summary>
        public abstract int ResultCode();

        public abstract string ResultMessage();

        public abstract string Description { get; protected set; }
    }
}
