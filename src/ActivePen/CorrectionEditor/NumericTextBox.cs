using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ActivePen.CorrectionEditor
{
	/// <summary>
	/// A text box for a whole number, shown and read in decimal; only digits can be typed.
	/// </summary>
	public class NumericTextBox : TextBox
	{
		public enum NumericMode
		{
			a,
			b
		}

		/// <summary>
		/// Upper limit.
		/// </summary>
		public long MaxValue;

		/// <summary>
		/// Lower limit.
		/// </summary>
		public long MinValue;

		public object c_;

		private bool limited;

		// The box always shows and reads decimal; the mode and format settings and the flags
		// A(bool) and B(bool) of the designer code leave that unchanged.

		public void A(NumericMode value)
		{
		}

		public void a(NumericMode value)
		{
		}

		public void A(bool value)
		{
		}

		/// <summary>
		/// Keeps the value within the limits MinValue..MaxValue.
		/// </summary>
		public void SetLimited(bool value)
		{
			this.limited = value;
		}

		public void B(bool value)
		{
		}

		public void SetFormat(string value)
		{
		}

		/// <summary>
		/// Shows value.
		/// </summary>
		public void SetValue(long value)
		{
			this.Text = value.ToString();
		}

		/// <summary>
		/// The value shown (0 when the text is no number), within the limits when they are on.
		/// </summary>
		public long GetValue()
		{
			long value;
			long.TryParse(this.Text, out value);
			return this.limited ? Math.Max(this.MinValue, Math.Min(this.MaxValue, value)) : value;
		}

		/// <summary>
		/// Leaving the box shows the value within the limits when they are on.
		/// </summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			if (this.limited)
			{
				this.SetValue(this.GetValue());
			}
			base.OnValidating(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}
	}
}
