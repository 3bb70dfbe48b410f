using System;

namespace Norvedex
{
	/// <summary>
	/// Element ComboBox: wartość tekstowa i wyświetlany opis
	/// </summary>
	public class CmbItmStr
	{
		public string Value { get; set; }
		public string Display { get; set; }

		public CmbItmStr(string par_value, string par_display)
		{
			Value = par_value;
			Display = par_display;
		}

		public override string ToString()
		{
			return Display;
		}

		public override bool Equals(object obj)
		{
			CmbItmStr itm = obj as CmbItmStr;
			return itm != null && itm.Value == Value && itm.Display == Display;
		}

		public override int GetHashCode()
		{
			return (Value ?? "").GetHashCode() ^ (Display ?? "").GetHashCode();
		}
	}

	/// <summary>
	/// Element listy: wartość liczbowa i nazwa
	/// </summary>
	public class CmbItmNum
	{
		public int Value { get; set; }
		public string Name { get; set; }

		public CmbItmNum(int par_value, string par_name)
		{
			Value = par_value;
			Name = par_name;
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// Element ComboBox wiązanego przez DataSource: opis, wartość liczbowa i wartość dodatkowa
	/// </summary>
	public class CmbItmNumVal
	{
		public string Display { get; set; }
		public long Value { get; set; }
		public string Value2 { get; set; }

		public CmbItmNumVal(string par_display, long par_value, string par_value2)
		{
			Display = par_display;
			Value = par_value;
			Value2 = par_value2;
		}
	}

	/// <summary>
	/// Element ComboBox wiązanego przez DataSource: opis, wartość tekstowa i wartość dodatkowa
	/// </summary>
	public class CmbItmStrVal
	{
		public string Display { get; set; }
		public string Value { get; set; }
		public string Value2 { get; set; }

		public CmbItmStrVal(string par_display, string par_value, string par_value2)
		{
			Display = par_display;
			Value = par_value;
			Value2 = par_value2;
		}
	}
}
