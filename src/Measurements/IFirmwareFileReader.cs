namespace Measurements
{
	/// <summary>
	/// Turns a chosen firmware or parameter file name into the text its box shows.
	/// </summary>
	public interface IFirmwareFileReader
	{
		string UpdataPath(string path);
	}
}
