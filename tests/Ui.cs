using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

using Xunit;

namespace AutoTuningTool.Tests
{
	/// <summary>
	/// Helpers the tests share to drive the program's windows.
	/// </summary>
	internal static class Ui
	{
		/// <summary>
		/// Runs open, which shows a window of type T (modal ones included); once it is visible, runs
		/// body on it and closes it. A failure in body is thrown when open has returned.
		/// </summary>
		internal static void OnWindow<T>(Action open, Action<T> body) where T : Form
		{
			ExceptionDispatchInfo failure = null;
			bool ran = false;
			using (Timer timer = new Timer())
			{
				timer.Interval = 20;
				timer.Tick += (s, e) =>
				{
					T window = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
					if (window != null)
					{
						timer.Stop();
						ran = true;
						try
						{
							body(window);
						}
						catch (Exception ex)
						{
							failure = ExceptionDispatchInfo.Capture(ex);
						}
						window.Close();
					}
				};
				timer.Start();
				open();
			}
			if (failure != null)
			{
				failure.Throw();
			}
			Assert.True(ran);
		}
	}
}
