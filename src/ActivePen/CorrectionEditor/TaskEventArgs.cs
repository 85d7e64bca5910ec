/*
 * Empty abstract EventArgs base, which DeviceOpenResult extends as a task result.
 */
namespace ActivePen.CorrectionEditor
{
	public abstract class TaskEventArgs : global::System.EventArgs
	{
		protected TaskEventArgs()
		{
		}
	}
}
