using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// The settings files of the program and the INI reads and writes of the setting stores:
	/// "[Section]" lines followed by "Key=Value" lines; sections and keys match without regard to
	/// case.
	/// </summary>
	internal static class SettingsFactory
	{
		private static string ProgramFolder
		{
			get { return Path.GetDirectoryName(typeof(SettingsFactory).Assembly.Location); }
		}

		/// <summary>
		/// The MP-tool configuration file that Load INI and Save INI use.
		/// </summary>
		public static string LoadConfigurationFilePath()
		{
			return Path.Combine(ProgramFolder, "AutoTuningTool.inis");
		}

		/// <summary>
		/// The temporary INI that the one-shot setting stores read and write.
		/// </summary>
		public static string LoadTmpFilePath()
		{
			return Path.Combine(ProgramFolder, "AutoTuningTool_tmp.ini");
		}

		/// <summary>
		/// The INI of the tuning limits ([PalmRejection]).
		/// </summary>
		public static string LoadParameterFilePath()
		{
			return Path.Combine(ProgramFolder, "AutoTuningTool.ini");
		}

		/// <summary>
		/// The INI that a capture configuration is written into before it is exported.
		/// </summary>
		public static string ApplicationPath
		{
			get { return LoadTmpFilePath(); }
		}

		/// <summary>
		/// Writes destination from source, replacing it. An MP-tool file holds the same INI text,
		/// so both directions copy.
		/// </summary>
		public static void ExportMpTool(string source, string destination, bool toTemporary = false)
		{
			File.Copy(source, destination, true);
		}

		/// <summary>
		/// Reads a whole number; defaultValue when the file, section or key is missing. A value
		/// that is no number throws.
		/// </summary>
		public static uint GetPrivateProfileInt(string section, string key, int defaultValue, string path)
		{
			string value = Read(section, key, path);
			return unchecked((uint)((value == null) ? defaultValue : int.Parse(value)));
		}

		/// <summary>
		/// Puts the value of key into result (at most size - 1 characters, one pair of surrounding
		/// double quotes removed), or defaultValue when the file, section or key is missing.
		/// Returns the number of characters put.
		/// </summary>
		public static int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string path)
		{
			string value = Read(section, key, path) ?? defaultValue ?? string.Empty;
			if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
			{
				value = value.Substring(1, value.Length - 2);
			}
			if (value.Length > size - 1)
			{
				value = value.Substring(0, Math.Max(0, size - 1));
			}
			result.Append(value);
			return value.Length;
		}

		/// <summary>
		/// Sets key to value, creating the file, section and key as needed and keeping every
		/// other line.
		/// </summary>
		public static bool WritePrivateProfileString(string section, string key, string value, string path)
		{
			List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
			int start = FindSection(lines, section);
			if (start < 0)
			{
				lines.Add("[" + section + "]");
				lines.Add(key + "=" + value);
			}
			else
			{
				int end = start + 1;
				int line = -1;
				for (; end < lines.Count && !IsSection(lines[end]); end++)
				{
					if (IsKey(lines[end], key))
					{
						line = end;
					}
				}
				if (line >= 0)
				{
					lines[line] = key + "=" + value;
				}
				else
				{
					while (end > start + 1 && lines[end - 1].Trim().Length == 0)
					{
						end--;
					}
					lines.Insert(end, key + "=" + value);
				}
			}
			File.WriteAllLines(path, lines.ToArray());
			return true;
		}

		private static string Read(string section, string key, string path)
		{
			if (!File.Exists(path))
			{
				return null;
			}
			string[] lines = File.ReadAllLines(path);
			int start = FindSection(lines, section);
			for (int i = start + 1; start >= 0 && i < lines.Length && !IsSection(lines[i]); i++)
			{
				if (IsKey(lines[i], key))
				{
					return lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
				}
			}
			return null;
		}

		private static int FindSection(IList<string> lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		private static bool IsSection(string line)
		{
			return line.TrimStart().StartsWith("[");
		}

		private static bool IsKey(string line, string key)
		{
			int equals = line.IndexOf('=');
			return equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase);
		}
	}
}
