using System;
using System.Collections.Generic;
using System.Linq;

namespace A
{
	/// <summary>
	/// A window of one raw frame: the cells xStart..xEnd by yStart..yEnd (inclusive) of a frame
	/// of stride cells per row, two bytes per cell, little-endian, row-major.
	/// </summary>
	public class FrameData
	{
		/// <summary>
		/// Cell values of the window, [row, column].
		/// </summary>
		public int[,] wz;

		public FrameData(int stride, int xStart, int xEnd, int yStart, int yEnd, byte[] data)
		{
			this.wz = new int[yEnd - yStart + 1, xEnd - xStart + 1];
			for (int y = yStart; y <= yEnd; y++)
			{
				for (int x = xStart; x <= xEnd; x++)
				{
					this.wz[y - yStart, x - xStart] = BitConverter.ToUInt16(data, (y * stride + x) * 2);
				}
			}
		}

		private FrameData(int[,] cells)
		{
			this.wz = cells;
		}

		/// <summary>
		/// Number of columns.
		/// </summary>
		public int A()
		{
			return this.wz.GetLength(1);
		}

		/// <summary>
		/// Number of rows.
		/// </summary>
		public int a()
		{
			return this.wz.GetLength(0);
		}

		/// <summary>
		/// Mirrors the columns.
		/// </summary>
		public void b()
		{
			this.Map((row, column) => this.wz[row, this.A() - 1 - column], this.a(), this.A());
		}

		/// <summary>
		/// Mirrors the rows.
		/// </summary>
		public void B()
		{
			this.Map((row, column) => this.wz[this.a() - 1 - row, column], this.a(), this.A());
		}

		/// <summary>
		/// Swaps rows and columns.
		/// </summary>
		public void C()
		{
			this.Map((row, column) => this.wz[column, row], this.A(), this.a());
		}

		private void Map(Func<int, int, int> source, int rows, int columns)
		{
			int[,] cells = new int[rows, columns];
			for (int row = 0; row < rows; row++)
			{
				for (int column = 0; column < columns; column++)
				{
					cells[row, column] = source(row, column);
				}
			}
			this.wz = cells;
		}

		/// <summary>
		/// A frame whose every cell is the given function of that cell across the frames.
		/// </summary>
		internal static FrameData Combine(List<FrameData> frames, Func<IEnumerable<int>, double> cell)
		{
			FrameData first = frames[0];
			int[,] cells = new int[first.a(), first.A()];
			for (int row = 0; row < first.a(); row++)
			{
				for (int column = 0; column < first.A(); column++)
				{
					cells[row, column] = (int)Math.Round(cell(frames.ConvertAll(frame => frame.wz[row, column])));
				}
			}
			return new FrameData(cells);
		}
	}

	/// <summary>
	/// Frames of one window taken one after another, with per-cell average, minimum and spread.
	/// </summary>
	public class FrameCollection
	{
		private List<FrameData> frames;

		/// <summary>
		/// capacity is only the initial capacity.
		/// </summary>
		public FrameCollection(int capacity)
		{
			this.frames = new List<FrameData>(capacity);
		}

		public void Clear()
		{
			this.frames.Clear();
		}

		public void Append(FrameData frame)
		{
			this.frames.Add(frame);
		}

		public FrameData Average()
		{
			return FrameData.Combine(this.frames, values => FrameStatistics.Mean(values));
		}

		public FrameData Minimum()
		{
			return FrameData.Combine(this.frames, values => FrameStatistics.Lowest(values));
		}

		/// <summary>
		/// Per-cell standard deviation across the frames.
		/// </summary>
		public FrameData C()
		{
			return FrameData.Combine(this.frames, values => FrameStatistics.Deviation(values));
		}
	}

	/// <summary>
	/// Maximum, mean, minimum and standard deviation of the cells of one frame window.
	/// </summary>
	public class FrameStatistics
	{
		private int max;

		public FrameStatistics(FrameData frame)
		{
			List<int> cells = new List<int>();
			foreach (int value in frame.wz)
			{
				cells.Add(value);
			}
			this.max = cells.Count == 0 ? 0 : cells.Max();
			this.Min = (int)Lowest(cells);
			this.AvgMin = (int)Math.Round(Mean(cells));
			this.StdMin = (int)Math.Round(Deviation(cells));
		}

		public int AvgMin { get; private set; }

		public int Min { get; private set; }

		public int StdMin { get; private set; }

		/// <summary>
		/// Maximum.
		/// </summary>
		public int B()
		{
			return this.max;
		}

		internal static double Mean(IEnumerable<int> values)
		{
			return values.Any() ? values.Average() : 0;
		}

		internal static double Lowest(IEnumerable<int> values)
		{
			return values.Any() ? values.Min() : 0;
		}

		internal static double Deviation(IEnumerable<int> values)
		{
			double mean = Mean(values);
			return values.Any() ? Math.Sqrt(values.Average(value => (value - mean) * (value - mean))) : 0;
		}
	}
}
