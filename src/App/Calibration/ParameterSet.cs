using System.Collections.Generic;

using Measurements;

namespace App.Calibration
{
	/// <summary>
	/// How one parameter fares in a merge of an imported parameter file over the controller's.
	/// </summary>
	public enum ParameterKind
	{
		/// <summary>
		/// In both: the imported value is taken.
		/// </summary>
		mergeOnlyImport,

		/// <summary>
		/// Only the controller has it: its value stays.
		/// </summary>
		mergeParam,

		/// <summary>
		/// Only the file has it (or as another kind): it cannot be taken.
		/// </summary>
		retryNotFix,
	}

	/// <summary>
	/// One row of a merge: the value before, the imported one and the value after.
	/// </summary>
	public class Parameter
	{
		public ParameterKind Situation;

		public ParameterItem OriginalParam;

		public ParameterItem ImportParam;

		public ParameterItem NewParam;
	}

	/// <summary>
	/// The merge that DeviceParameters.Update made, one entry per parameter.
	/// </summary>
	public class ParameterSet
	{
		private List<Parameter> parameters = new List<Parameter>();

		public List<Parameter> Parameters
		{
			get { return this.parameters; }
		}
	}
}
