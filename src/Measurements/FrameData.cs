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
		public int[,] Cells;

		public FrameData(int stride, int xStart, int xEnd, int yStart, int yEnd, byte[] data)
		{
			this.Cells = new int[yEnd - yStart + 1, xEnd - xStart + 1];
			for (int y = yStart; y <= yEnd; y++)
			{
				for (int x = xStart; x <= xEnd; x++)
				{
					this.Cells[y - yStart, x - xStart] = BitConverter.ToUInt16(data, (y * stride + x) * 2);
				}
			}
		}

		private FrameData(int[,] cells)
		{
			this.Cells = cells;
		}

		/// <summary>
		/// Number of columns.
		/// </summary>
		public int GetColumnCount()
		{
			return this.Cells.GetLength(1);
		}

		/// <summary>
		/// Number of rows.
		/// </summary>
		public int GetRowCount()
		{
			return this.Cells.GetLength(0);
		}

		/// <summary>
		/// Mirrors the columns.
		/// </summary>
		public void FlipX()
		{
			this.Map((row, column) => this.Cells[row, this.GetColumnCount() - 1 - column], this.GetRowCount(), this.GetColumnCount());
		}

		/// <summary>
		/// Mirrors the rows.
		/// </summary>
		public void FlipY()
		{
			this.Map((row, column) => this.Cells[this.GetRowCount() - 1 - row, column], this.GetRowCount(), this.GetColumnCount());
		}

		/// <summary>
		/// Swaps rows and columns.
		/// </summary>
		public void SwapXY()
		{
			this.Map((row, column) => this.Cells[column, row], this.GetColumnCount(), this.GetRowCount());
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
			this.Cells = cells;
		}

		/// <summary>
		/// A frame whose every cell is the given function of that cell across the frames.
		/// </summary>
		internal static FrameData Combine(List<FrameData> frames, Func<IEnumerable<int>, double> cell)
		{
			FrameData first = frames[0];
			int[,] cells = new int[first.GetRowCount(), first.GetColumnCount()];
			for (int row = 0; row < first.GetRowCount(); row++)
			{
				for (int column = 0; column < first.GetColumnCount(); column++)
				{
					cells[row, column] = (int)Math.Round(cell(frames.ConvertAll(frame => frame.Cells[row, column])));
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
		public FrameData Deviation()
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
			foreach (int value in frame.Cells)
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
		public int GetMax()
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
