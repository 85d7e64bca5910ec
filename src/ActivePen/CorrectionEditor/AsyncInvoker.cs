namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// Writes a progress message (with its "$ " prefix and line end) to the output log; callers
	/// may be on a worker thread, so the target marshals to the UI thread.
	/// </summary>
	internal delegate void AsyncInvoker(string message);
}
