/*
 * Base type for tasks that a BackgroundWorker runs; each subclass supplies the DoWork body.
 */
namespace ActivePen.CorrectionEditor
{
	public abstract class BackgroundWorkerTask
	{
		protected BackgroundWorkerTask()
		{
		}

		public abstract void DoWork(global::System.ComponentModel.BackgroundWorker worker, global::System.ComponentModel.DoWorkEventArgs e);
	}
}
