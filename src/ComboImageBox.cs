using System;
using System.Windows.Forms;

namespace Norvedex
{
	/// <summary>
	/// ComboBox z elementami ComboImageBoxItem (wartość, tekst, numer obrazka)
	/// </summary>
	public class ComboImageBox : ComboBox
	{
	}

	/// <summary>
	/// Element ComboImageBox
	/// </summary>
	public class ComboImageBoxItem
	{
		public string Value { get; set; }
		public string Text { get; set; }
		public int ImageIndex { get; set; }

		public ComboImageBoxItem(string par_value, string par_text) : this(par_value, par_text, -1)
		{
		}

		public ComboImageBoxItem(string par_value, string par_text, int par_imageindex)
		{
			Value = par_value;
			Text = par_text;
			ImageIndex = par_imageindex;
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
