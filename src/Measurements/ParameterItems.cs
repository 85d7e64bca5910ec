using System;

using Measurements;

namespace c
{
	/// <summary>
	/// A numeric parameter: one 16-bit word of the parameter image, shown in hex or decimal.
	/// </summary>
	public class RegisterValue : ParameterItem
	{
		protected long value;

		private bool hex;

		private bool signed;

		public RegisterValue(string group, string subGroup, string name, bool hex, bool signed) : base(group, subGroup, name)
		{
			this.hex = hex;
			this.signed = signed;
		}

		public long GetValue()
		{
			return this.value;
		}

		internal override string Kind
		{
			get { return this.hex ? "hex" : this.signed ? "sdec" : "dec"; }
		}

		public override int GetSize()
		{
			return 2;
		}

		public override bool SetBytes(byte[] data)
		{
			if (data.Length != 2)
			{
				return false;
			}
			ushort raw = BitConverter.ToUInt16(data, 0);
			this.value = this.signed ? (short)raw : raw;
			return true;
		}

		internal override byte[] GetBytes()
		{
			return BitConverter.GetBytes((ushort)this.value);
		}

		internal override bool Parse(string text)
		{
			long parsed;
			if (!ParseNumber(text, this.hex, out parsed) || parsed > (this.signed ? short.MaxValue : ushort.MaxValue) || parsed < (this.signed ? short.MinValue : 0))
			{
				return false;
			}
			this.value = parsed;
			return true;
		}

		public override string ToString()
		{
			return this.hex ? "0x" + this.value.ToString("X4") : this.value.ToString();
		}
	}
}

namespace F
{
	/// <summary>
	/// A 16-bit chip register.
	/// </summary>
	public class RegisterField : global::c.RegisterValue
	{
		public RegisterField(string group, string subGroup, string name, bool hex) : base(group, subGroup, name, hex, false)
		{
		}

		internal override string Kind
		{
			get { return base.Kind == "hex" ? "field" : "fdec"; }
		}

		public new ushort GetValue()
		{
			return (ushort)this.value;
		}
	}

	/// <summary>
	/// An on/off parameter, 1 or 0; its text is True or False.
	/// </summary>
	public class BoolSetting : global::c.RegisterValue
	{
		public BoolSetting(string group, string subGroup, string name) : base(group, subGroup, name, false, false)
		{
		}

		internal override string Kind
		{
			get { return "bool"; }
		}

		public bool IsOn()
		{
			return this.value != 0;
		}

		internal override bool Parse(string text)
		{
			bool on;
			if (bool.TryParse((text ?? string.Empty).Trim(), out on))
			{
				this.value = on ? 1 : 0;
				return true;
			}
			return (text == "0" || text == "1") && base.Parse(text);
		}

		public override string ToString()
		{
			return this.IsOn().ToString();
		}
	}

	/// <summary>
	/// An integer parameter with a range.
	/// </summary>
	public class IntSetting : global::c.RegisterValue
	{
		private int min;

		private int max;

		public IntSetting(string group, string subGroup, string name, int min, int max) : base(group, subGroup, name, false, true)
		{
			this.min = min;
			this.max = max;
		}

		internal override string Kind
		{
			get { return "int:" + this.min + ":" + this.max; }
		}

		public new int GetValue()
		{
			return (int)this.value;
		}

		public int GetMin()
		{
			return this.min;
		}

		public int GetMax()
		{
			return this.max;
		}

		/// <summary>
		/// Empty when the text is an integer in range, else why it is rejected.
		/// </summary>
		public string Validate(string text)
		{
			int parsed;
			if (int.TryParse(text, out parsed) && parsed >= this.min && parsed <= this.max)
			{
				return string.Empty;
			}
			return "Out of range " + this.min + ".." + this.max;
		}

		internal override bool Parse(string text)
		{
			return this.Validate((text ?? string.Empty).Trim()).Length == 0 && base.Parse(text);
		}
	}
}

namespace n
{
	/// <summary>
	/// One register to write at a scan step: section, group, name and value text.
	/// </summary>
	public class RegisterEntry
	{
		public string Section;

		public string Group;

		public string Name;

		public string Value;
	}
}
