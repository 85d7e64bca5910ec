/*
 * Parses one space-separated line of numbers into a fixed nine-slot row and holds a labelled,
 * weighted measurement record. ValueRow fills its array once in the constructor and exposes each
 * slot by position, plus two fixed constants. Measurement takes all four fields at construction
 * and allows only the level to change afterwards.
 */
using System;
using System.Globalization;

namespace Measurements
{
	public class ValueRow
	{
		private double[] values;
		public double FirstValue()
		{
			return this.values[0];
		}
		public double SecondValue()
		{
			return this.values[1];
		}
		public double ThirdValue()
		{
			return this.values[2];
		}
		public double FourthValue()
		{
			return this.values[3];
		}
		public double FifthValue()
		{
			return this.values[4];
		}
		public double SixthValue()
		{
			return this.values[5];
		}
		public double SeventhValue()
		{
			return this.values[6];
		}
		public double EighthValue()
		{
			return this.values[7];
		}
		public double NinthValue()
		{
			return this.values[8];
		}
		public double ConstantFive()
		{
			return 5.0D;
		}
		public double ConstantFour()
		{
			return 4.0D;
		}
		public ValueRow(string line)
		{
			// Allocated before Parse runs, so slots for tokens missing from a short line stay at
			// 0.0.
			this.values = new double[9];
			this.Parse(line);
		}
		private void Parse(string line)
		{
			char[] separators = new char[]
			{
				' '
			};
			// RemoveEmptyEntries makes a run of spaces act as one separator, so "1  2" yields two
			// parts; tabs are not separators.
			string[] parts = line.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			for (int index = 0; index < parts.Length; index++)
			{
				// Invariant culture reads "." as the decimal point in every locale; a tenth token
				// overruns the nine-slot array and throws.
				this.values[index] = Convert.ToDouble(parts[index], CultureInfo.InvariantCulture);
			}
		}
	}
}
namespace Measurements
{
	public class Measurement
	{
		private double weight;
		private int count;
		private string label;
		private int level;
		public double GetWeight()
		{
			return this.weight;
		}
		private void SetWeight(double value)
		{
			this.weight = value;
		}
		public int GetCount()
		{
			return this.count;
		}
		private void SetCount(int value)
		{
			this.count = value;
		}
		public string GetLabel()
		{
			return this.label;
		}
		private void SetLabel(string value)
		{
			this.label = value;
		}
		public int GetLevel()
		{
			return this.level;
		}
		public void SetLevel(int value)
		{
			this.level = value;
		}
		public Measurement(double weight, int count, string label, int level)
		{
			this.SetWeight(weight);
			this.SetCount(count);
			this.SetLabel(label);
			this.SetLevel(level);
		}
	}
}
