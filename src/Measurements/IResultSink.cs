using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Measurements
{
	/// <summary>
	/// 紀錄Log
	/// </summary>
	internal class IResultSink
	{
		#region Fields
		/// <summary>
		/// Log檔案
		/// </summary>
		private FileStream logFile;

		/// <summary>
		/// Stream writer
		/// </summary>
		private StreamWriter logFileWriter;

		/// <summary>
		/// Log內容
		/// </summary>
		private StringBuilder logContent;
		#endregion

		#region Properties

		/// <summary>
		/// Log內容
		/// </summary>
		public StringBuilder GetBuffer()
		{
			return this.logContent;
		}

		public void SetBuffer(StringBuilder value)
		{
			this.logContent = value;
		}
		#endregion

		#region Constructor

		/// <summary>
		/// 建構函式
		/// </summary>
		public IResultSink()
		{
			this.logFileWriter = null;
			this.logFile = null;
		 
			// FileStream errors, such as the file being held by another process, propagate out of
			// the constructor.
			this.OpenLog();
			this.ResetBuffer();       
		}
		#endregion
		 
		#region Method

		/// <summary>
		/// 要記錄的Log檔初始化
		/// </summary>
		public void OpenLog()
		{
			this.logFile = null;
			this.logFileWriter = null;

			bool appendOrCreate = false;

			string processPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string logFileName = "AutoTuningTool_Log.txt";
			// The log sits in the folder of the executing assembly, not the working directory.
			string logFilePath = processPath + @"\" + logFileName;

			if (File.Exists(logFilePath))
			{
				this.logFile = new FileStream(
					logFilePath,
					FileMode.Append,
					FileAccess.Write);

				appendOrCreate = true;
			}
			else
			{
				this.logFile = new FileStream(
					logFilePath,
					FileMode.OpenOrCreate,
					FileAccess.Write);
			}
			 
			// StreamWriter buffers output; text reaches the file only when the buffer fills or
			// Close runs.
			this.logFileWriter = new StreamWriter(this.logFile);

			// An existing log gets a blank line first so each session starts as its own block.
			if (appendOrCreate) this.WriteLine(string.Empty);

			this.WriteLine("Start Time : " + DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
		}

		/// <summary>
		/// 關閉log
		/// </summary>
		public void Close()
		{
			if (this.logFileWriter != null)
			{
				// Closing the writer first flushes its buffer while the stream is open; it also
				// closes logFile, so the second Close has nothing left to do.
				this.logFileWriter.Close();
			}

			if (this.logFile != null)
			{
				this.logFile.Close();
			}
		}

		/// <summary>
		/// 寫log
		/// </summary>
		/// <param name="msg">log的訊息</param>
		public void WriteLine(string msg)
		{
			// Throws once Close has run, since the writer is then disposed.
			this.logFileWriter.WriteLine(msg);
		}

		/// <summary>
		/// 寫log
		/// </summary>
		/// <param name="msg">log的訊息</param>
		public void Write(string msg)
		{
			this.logFileWriter.Write(msg);
		}

		/// <summary>
		/// Writes an error block ("Status : X", "Message :" and the text, each ending in a line
		/// end) to the log and to the buffer; the sink stays open.
		/// </summary>
		public void ShowError(string message)
		{
			this.Write(message);
			this.GetBuffer().Append(message);
		}

		/// <summary>
		/// 重設使用者log的細項訊息
		/// </summary>
		public void ResetBuffer()
		{
			// A new instance replaces the buffer, so a reference taken earlier from GetBuffer
			// keeps the old text.
			this.SetBuffer(new StringBuilder());  
		}

		#endregion
	}
}
