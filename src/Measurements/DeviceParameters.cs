using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

using App.Calibration;
using c;
using F;

namespace Measurements
{
	/// <summary>
	/// Writes a correction table (a block of bytes of a fixed size) into a parameter.
	/// </summary>
	public interface ICorrectionTableWriter
	{
		/// <summary>
		/// Size of the parameter in bytes.
		/// </summary>
		int GetSize();

		/// <summary>
		/// Stores the bytes; false when they do not fit the parameter.
		/// </summary>
		bool SetBytes(byte[] data);
	}

	/// <summary>
	/// One parameter of the controller, addressed by group, sub-group and name. Its bytes are its
	/// slice of the parameter image; its text is the value text of the parameter file.
	/// </summary>
	public abstract class ParameterItem : ICorrectionTableWriter
	{
		private string group;

		private string subGroup;

		private string name;

		protected ParameterItem(string group, string subGroup, string name)
		{
			this.group = group;
			this.subGroup = subGroup;
			this.name = name;
		}

		public string Group
		{
			get { return this.group; }
		}

		public string SubGroup
		{
			get { return this.subGroup; }
		}

		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// The kind code of the item (hex, dec, sdec, field, fdec, bool, int:min:max, text:size,
		/// blob:size), as the parameter map and the parameter file write it.
		/// </summary>
		internal abstract string Kind { get; }

		public abstract int GetSize();

		public abstract bool SetBytes(byte[] data);

		internal abstract byte[] GetBytes();

		/// <summary>
		/// Sets the value from its text; false when the text is not a value of this item.
		/// </summary>
		internal abstract bool Parse(string text);

		public abstract override string ToString();

		internal ParameterItem Clone()
		{
			ParameterItem item = Create(this.group, this.subGroup, this.name, this.Kind);
			item.SetBytes(this.GetBytes());
			return item;
		}

		/// <summary>
		/// Creates an item of the given kind code with a zero value.
		/// </summary>
		public static ParameterItem Create(string group, string subGroup, string name, string kind)
		{
			string[] parts = kind.Split(':');
			switch (parts[0])
			{
				case "hex": return new RegisterValue(group, subGroup, name, true, false);
				case "dec": return new RegisterValue(group, subGroup, name, false, false);
				case "sdec": return new RegisterValue(group, subGroup, name, false, true);
				case "field": return new RegisterField(group, subGroup, name, true);
				case "fdec": return new RegisterField(group, subGroup, name, false);
				case "bool": return new BoolSetting(group, subGroup, name);
				case "int": return new IntSetting(group, subGroup, name, int.Parse(parts[1]), int.Parse(parts[2]));
				case "text": return new TextSetting(group, subGroup, name, int.Parse(parts[1]));
				case "blob": return new BlobSetting(group, subGroup, name, int.Parse(parts[1]));
			}
			throw new FormatException("Unknown parameter kind " + kind);
		}

		/// <summary>
		/// Value text rules: "0x" starts hex; otherwise hex items read bare hex and the others decimal.
		/// </summary>
		internal static bool ParseNumber(string text, bool hex, out long value)
		{
			text = (text ?? string.Empty).Trim();
			if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				text = text.Substring(2);
				hex = true;
			}
			if (hex)
			{
				return long.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
			}
			return long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
		}
	}

	/// <summary>
	/// A text parameter (a fixed-size, NUL-padded ASCII field of the image).
	/// </summary>
	public class TextSetting : ParameterItem
	{
		private byte[] data;

		public TextSetting(string group, string subGroup, string name, int size) : base(group, subGroup, name)
		{
			this.data = new byte[size];
		}

		internal override string Kind
		{
			get { return "text:" + this.data.Length; }
		}

		public override int GetSize()
		{
			return this.data.Length;
		}

		public override bool SetBytes(byte[] data)
		{
			if (data.Length != this.data.Length)
			{
				return false;
			}
			this.data = (byte[])data.Clone();
			return true;
		}

		internal override byte[] GetBytes()
		{
			return (byte[])this.data.Clone();
		}

		internal override bool Parse(string text)
		{
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
			if (bytes.Length > this.data.Length)
			{
				return false;
			}
			this.data = new byte[this.data.Length];
			Array.Copy(bytes, this.data, bytes.Length);
			return true;
		}

		public override string ToString()
		{
			return System.Text.Encoding.ASCII.GetString(this.data).TrimEnd('\0');
		}
	}

	/// <summary>
	/// A binary parameter of a fixed size (e.g. THQA_BLOB); its text is Base64.
	/// </summary>
	public class BlobSetting : TextSetting
	{
		public BlobSetting(string group, string subGroup, string name, int size) : base(group, subGroup, name, size)
		{
		}

		internal override string Kind
		{
			get { return "blob:" + this.GetSize(); }
		}

		internal override bool Parse(string text)
		{
			try
			{
				// An empty text clears the block.
				return this.SetBytes(text.Length == 0 ? new byte[this.GetSize()] : Convert.FromBase64String(text));
			}
			catch (FormatException)
			{
				return false;
			}
		}

		public override string ToString()
		{
			return Convert.ToBase64String(this.GetBytes());
		}
	}

	/// <summary>
	/// The host-side table of the controller's parameters, in the order of the controller's
	/// parameter map. Writes only stage values here; the connection sends the image to the chip.
	/// </summary>
	public class DeviceParameters
	{
		private List<ParameterItem> items = new List<ParameterItem>();

		private ushort parameterId;

		public DeviceParameters(ushort parameterId)
		{
			this.parameterId = parameterId;
		}

		/// <summary>
		/// A deep copy.
		/// </summary>
		public DeviceParameters(DeviceParameters other)
		{
			this.parameterId = other.parameterId;
			foreach (ParameterItem item in other.items)
			{
				this.items.Add(item.Clone());
			}
		}

		public void Add(ParameterItem item)
		{
			this.items.Add(item);
		}

		public ushort GetParameterId()
		{
			return this.parameterId;
		}

		/// <summary>
		/// The item at section/group/name, or null.
		/// </summary>
		public ParameterItem GetRegister(string section, string group, string name, bool flag)
		{
			return this.items.Find(item => item.Group == section && item.SubGroup == group && item.Name == name);
		}

		/// <summary>
		/// Stages a value given as text; false when the item is missing or the text does not fit it.
		/// </summary>
		public bool SetRegister(string section, string group, string name, string value, out bool changed)
		{
			return Set(this.GetRegister(section, group, name, false), value, out changed);
		}

		/// <summary>
		/// The first item of that name, or null.
		/// </summary>
		public ParameterItem Find(string name, bool flag)
		{
			return this.items.Find(item => item.Name == name);
		}

		/// <summary>
		/// The first numeric item of that name; throws when there is none and throwIfMissing is set.
		/// </summary>
		public RegisterValue FindRegister(string name, bool throwIfMissing)
		{
			RegisterValue register = this.Find(name, throwIfMissing) as RegisterValue;
			if (register == null && throwIfMissing)
			{
				throw new KeyNotFoundException("No parameter " + name);
			}
			return register;
		}

		/// <summary>
		/// Stages a value of the first item of that name.
		/// </summary>
		public bool SetRegister(string name, string value, out bool changed)
		{
			return Set(this.Find(name, false), value, out changed);
		}

		private static bool Set(ParameterItem item, string value, out bool changed)
		{
			changed = false;
			if (item == null)
			{
				return false;
			}
			string before = item.ToString();
			if (!item.Parse(value))
			{
				return false;
			}
			changed = before != item.ToString();
			return true;
		}

		/// <summary>
		/// True when the parameters hold the 0.01 MHz clock register AFE_FREQ_100.
		/// </summary>
		public bool HasAfeFreq100()
		{
			return this.GetRegister("Controller", "AFE", "AFE_FREQ_100", false) != null;
		}

		/// <summary>
		/// The parameter image: the bytes of every item in map order.
		/// </summary>
		public byte[] GetImage()
		{
			List<byte> image = new List<byte>();
			foreach (ParameterItem item in this.items)
			{
				image.AddRange(item.GetBytes());
			}
			return image.ToArray();
		}

		/// <summary>
		/// Loads every value from a parameter image of this map.
		/// </summary>
		public void SetImage(byte[] image)
		{
			int offset = 0;
			foreach (ParameterItem item in this.items)
			{
				offset += item.GetSize();
			}
			if (offset != image.Length)
			{
				throw new ArgumentException("Parameter image size " + image.Length + " does not match " + offset);
			}
			offset = 0;
			foreach (ParameterItem item in this.items)
			{
				byte[] bytes = new byte[item.GetSize()];
				Array.Copy(image, offset, bytes, 0, bytes.Length);
				item.SetBytes(bytes);
				offset += bytes.Length;
			}
		}

		/// <summary>
		/// Copies the value of every item of other that this map also has; returns the merge made.
		/// </summary>
		public ParameterSet Update(DeviceParameters other)
		{
			ParameterSet merge = new ParameterSet();
			foreach (ParameterItem own in this.items)
			{
				ParameterItem item = other.GetRegister(own.Group, own.SubGroup, own.Name, false);
				bool taken = item != null && own.Kind == item.Kind;
				Parameter row = new Parameter { Situation = taken ? ParameterKind.mergeOnlyImport : ParameterKind.mergeParam, OriginalParam = own.Clone(), ImportParam = item, NewParam = own };
				if (taken)
				{
					own.SetBytes(item.GetBytes());
				}
				merge.Parameters.Add(row);
			}
			foreach (ParameterItem item in other.items)
			{
				ParameterItem own = this.GetRegister(item.Group, item.SubGroup, item.Name, false);
				if (own == null || own.Kind != item.Kind)
				{
					merge.Parameters.Add(new Parameter { Situation = ParameterKind.retryNotFix, ImportParam = item });
				}
			}
			return merge;
		}

		/// <summary>
		/// Writes the parameter file (.xmls): one element per item with its kind and value text.
		/// </summary>
		public void SaveFile(string path, bool flag)
		{
			XElement root = new XElement("Parameters", new XAttribute("Id", "0x" + this.parameterId.ToString("X4")));
			foreach (ParameterItem item in this.items)
			{
				root.Add(new XElement("Parameter",
					new XAttribute("Group", item.Group),
					new XAttribute("SubGroup", item.SubGroup),
					new XAttribute("Name", item.Name),
					new XAttribute("Kind", item.Kind),
					new XAttribute("Value", item.ToString())));
			}
			new XDocument(root).Save(path);
		}

		/// <summary>
		/// Reads a parameter file; throws when its content is not a parameter file.
		/// </summary>
		public static DeviceParameters LoadFile(string path, bool flag)
		{
			XElement root = XDocument.Load(path).Root;
			long id;
			if (root.Name != "Parameters" || !ParameterItem.ParseNumber((string)root.Attribute("Id"), true, out id))
			{
				throw new FormatException("Not a parameter file: " + path);
			}
			DeviceParameters parameters = new DeviceParameters((ushort)id);
			foreach (XElement element in root.Elements("Parameter"))
			{
				ParameterItem item = ParameterItem.Create((string)element.Attribute("Group"), (string)element.Attribute("SubGroup"), (string)element.Attribute("Name"), (string)element.Attribute("Kind"));
				if (!item.Parse((string)element.Attribute("Value")))
				{
					throw new FormatException("Bad value of " + item.Name + " in " + path);
				}
				parameters.Add(item);
			}
			return parameters;
		}
	}
}
