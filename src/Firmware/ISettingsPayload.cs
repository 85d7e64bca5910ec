namespace Firmware
{
	/// <summary>
	/// The values handed to a store's Apply; every payload carries an enabled flag.
	/// </summary>
	public class ISettingsPayload
	{
		private bool enabled;

		protected void SetEnabled(bool enabled)
		{
			this.enabled = enabled;
		}

		/// <summary>
		/// Whether the step is enabled.
		/// </summary>
		public bool GetEnabled()
		{
			return this.enabled;
		}
	}
}
