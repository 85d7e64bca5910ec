using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using A;
using ActivePen.CorrectionEditor;
using App.Calibration2;
using Measurements;
using Xunit;

namespace AutoTuningTool.Tests
{
	/// <summary>
	/// Helpers the tests share: the controller description, the main window, and driving windows
	/// (modal ones included) from a timer.
	/// </summary>
	internal static class Ui
	{
		/// <summary>
		/// The tests' folder, which holds the program and the description files.
		/// </summary>
		internal static readonly string Folder = Path.GetDirectoryName(typeof(Ui).Assembly.Location);

		/// <summary>
		/// Points AUTOTUNING_CONTROLLER at the default description plus the given lines.
		/// </summary>
		internal static void UseController(string lines)
		{
			string path = Path.Combine(Path.GetTempPath(), "controller-" + Guid.NewGuid().ToString("N") + ".txt");
			// The default description without its demonstration script, plus the given lines.
			File.WriteAllLines(path, File.ReadAllLines(Path.Combine(Folder, "controller.txt")).Where(line => !Regex.IsMatch(line, "^(touch|pen|region|replay)")).Concat(new[] { lines }));
			Environment.SetEnvironmentVariable("AUTOTUNING_CONTROLLER", path);
		}

		/// <summary>
		/// Opens the controller of the default description plus the given lines.
		/// </summary>
		internal static DeviceConnection Open(string lines)
		{
			UseController(lines);
			DoWorkEventArgs e = new DoWorkEventArgs(null);
			new DeviceOpenWorker(DeviceConnection.Current()).DoWork(null, e);
			Assert.True(((DeviceOpenWorker.DeviceOpenResult)e.Result).GetSucceeded());
			return DeviceConnection.Current();
		}

		internal static void Pump(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < 20000)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			Assert.True(done());
		}

		/// <summary>
		/// Shows the main window and returns the connected flags of every OnDeviceChanged it raises.
		/// </summary>
		internal static MainForm Start(List<bool> changes)
		{
			MainForm form = new MainForm();
			// Only this window's: a window of an earlier test may still finish an open.
			EventHandler<CalibrationEventArgs> handler = (s, e) =>
			{
				if (s == form)
				{
					changes.Add(e.IsConnected());
				}
			};
			AppEvents.OnDeviceChanged += handler;
			form.FormClosed += (s, e) => AppEvents.OnDeviceChanged -= handler;
			form.Show();
			Pump(() => changes.Count > 0);
			return form;
		}

		internal static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// The control named name inside the control named row.
		/// </summary>
		internal static T Find<T>(Control parent, string row, string name) where T : Control
		{
			return Find<T>(Find<Control>(parent, row), name);
		}

		internal static string Text(Control parent, string name)
		{
			return Find<Control>(parent, name).Text;
		}

		/// <summary>
		/// The text of a message box (Mono keeps it in msgbox_text); null for any other window.
		/// </summary>
		internal static string MessageText(Form form)
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return text == null ? null : (string)text.GetValue(form);
		}

		/// <summary>
		/// Runs action while a timer hands every open window to handle (modal windows included).
		/// </summary>
		internal static void WithWindows(Action<Form> handle, Action action)
		{
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 20;
				timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(handle);
				timer.Start();
				action();
			}
		}

		/// <summary>
		/// Runs the action while every window it opens is answered: a message box with reply (its
		/// texts are returned), any other window once through answer.
		/// </summary>
		internal static List<string> Answer(Action action, Action<Form> answer = null, DialogResult reply = DialogResult.Cancel)
		{
			List<string> texts = new List<string>();
			List<Form> before = Application.OpenForms.Cast<Form>().ToList();
			WithWindows(form =>
			{
				if (!form.Visible || before.Contains(form))
				{
					return;
				}
				string text = MessageText(form);
				if (text != null)
				{
					texts.Add(text);
					form.DialogResult = reply;
				}
				else if (answer != null)
				{
					before.Add(form);
					answer(form);
				}
			}, action);
			return texts;
		}

		/// <summary>
		/// Answers Mono's file dialog with path and the given button.
		/// </summary>
		internal static void AnswerFileDialog(Form dialog, string path, string button = "Open")
		{
			WaitForFolderListing(dialog);
			Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			WaitForFolderListing(dialog);
			Controls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
		}

		/// <summary>
		/// Mono lists the file dialog's folder on a worker thread that posts the result to the
		/// dialog; closing the dialog before that post ends the whole process.
		/// </summary>
		internal static void WaitForFolderListing(Form dialog)
		{
			const BindingFlags Field = BindingFlags.Instance | BindingFlags.NonPublic;
			Control view = Controls(dialog).FirstOrDefault(c => c.GetType().Name == "MWFFileView");
			object folders = view == null ? null : view.GetType().GetField("vfs", Field).GetValue(view);
			Thread worker = folders == null ? null : folders.GetType().GetField("worker", Field).GetValue(folders) as Thread;
			if (worker != null)
			{
				worker.Join(10000);
			}
			Application.DoEvents();
		}

		private static IEnumerable<Control> Controls(Control root)
		{
			return new[] { root }.Concat(root.Controls.Cast<Control>().SelectMany(Controls));
		}

		/// <summary>
		/// The form's button, its tab selected.
		/// </summary>
		internal static Button OnTab(Form form, string button)
		{
			Button target = Find<Button>(form, button);
			Control page = target.Parent is TabPage ? target.Parent : target.Parent.Parent;
			if (page is TabPage)
			{
				((TabControl)page.Parent).SelectedTab = (TabPage)page;
			}
			return target;
		}

		/// <summary>
		/// Selects the button's tab, clicks it and returns the captions of the message boxes and
		/// done dialogs it showed (closed at once).
		/// </summary>
		internal static List<string> Click(Form form, string button)
		{
			List<string> captions = new List<string>();
			WithWindows(open =>
			{
				if (open is MessageDialog || MessageText(open) != null)
				{
					captions.Add(open.Text);
					open.Close();
				}
			}, OnTab(form, button).PerformClick);
			return captions;
		}

		/// <summary>
		/// Runs open, which shows a window of type T (modal ones included); once it is visible, runs
		/// body on it and closes it. Until then waiting runs at every tick. A failure in body is
		/// thrown when open has returned.
		/// </summary>
		internal static void OnWindow<T>(Action open, Action<T> body, Action waiting = null) where T : Form
		{
			ExceptionDispatchInfo failure = null;
			bool ran = false;
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 20;
				timer.Tick += (s, e) =>
				{
					if (waiting != null)
					{
						waiting();
					}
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

		/// <summary>
		/// Starts the main window on the default controller plus the given description lines, clicks
		/// the Engineering menu item and runs body on the window it opened (modally; it is closed after).
		/// </summary>
		internal static void OnMenuWindow<T>(string lines, string item, Action<MainForm, T> body) where T : Form
		{
			UseController(lines);
			using (MainForm form = Start(new List<bool>()))
			{
				// The replay that the connection started is over before a test opens its view.
				Stopwatch watch = Stopwatch.StartNew();
				Pump(() => watch.ElapsedMilliseconds > 400);
				ToolStripMenuItem menu = (ToolStripMenuItem)form.MainMenuStrip.Items["menuItemEngineering"];
				OnWindow<T>(menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick, window => body(form, window));
				form.Close();
			}
		}
	}
}
