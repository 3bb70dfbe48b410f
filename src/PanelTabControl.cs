using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvedex
{
	/// <summary>
	/// TabControl używany jako kreator: strony przełącza kod, nagłówki zakładek nie są pokazywane
	/// (poza projektantem strony zajmują cały obszar kontrolki)
	/// </summary>
	public class PanelTabControl : TabControl
	{
		public override Rectangle DisplayRectangle
		{
			get { return DesignMode ? base.DisplayRectangle : ClientRectangle; }
		}
	}
}
