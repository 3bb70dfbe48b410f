/*
 * A combo box that draws its own items and, while disabled, forces the DropDownList style and
 * paints item backgrounds in the system control colour. When it is enabled again, it restores the
 * style last set from outside. The blok_event flag lets the style-change handler ignore the switch
 * that the enable handler makes itself, so the saved style keeps the caller's choice.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Norvedex {
  public class ComboDisplayBox : System.Windows.Forms.ComboBox  {
    private System.Windows.Forms.ComboBoxStyle start_dropstyle = System.Windows.Forms.ComboBoxStyle.Simple;
    /// <summary>
    /// True only while ComboDisplayBox_EnabledChanged is changing DropDownStyle, so that change is
    /// not saved as the style to restore.
    /// </summary>
    private bool blok_event = false;

    public ComboDisplayBox() {
      start_dropstyle = this.DropDownStyle;
      
      this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboDisplayBox_DrawItem);
      // OwnerDrawFixed makes the control raise DrawItem for every item, so
      // ComboDisplayBox_DrawItem does all of the item painting.
      this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;  
      this.EnabledChanged += new System.EventHandler(this.ComboDisplayBox_EnabledChanged);
      this.DropDownStyleChanged += new System.EventHandler(this.ComboDisplayBox_DropDownStyleChanged);
    }
    
    private void ComboDisplayBox_EnabledChanged(object sender, EventArgs e) {
      this.blok_event = true;
      if(this.Enabled) {
        this.DropDownStyle = this.start_dropstyle;
      }
      else {
        this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      }
      this.blok_event = false;
    }

    private void ComboDisplayBox_DropDownStyleChanged(object sender, EventArgs e) {
      // Skipped during the enable/disable switch; otherwise disabling would overwrite the
      // remembered style with DropDownList.
      if(this.blok_event) return;
      this.start_dropstyle = this.DropDownStyle;
    }

    private void ComboDisplayBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
      // A negative index means there is no item to paint, so nothing is drawn.
      if(e.Index >= 0) {
        Color kolor = this.Enabled ? e.BackColor : System.Drawing.SystemColors.Control;
        string text = this.GetItemText(Items[e.Index]);
        e.Graphics.FillRectangle(new SolidBrush(kolor), e.Bounds);
        e.Graphics.DrawString(text, e.Font, new SolidBrush(e.ForeColor), e.Bounds);
        e.DrawFocusRectangle();
      }
    }
	}
}
