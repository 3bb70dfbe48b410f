/*
 * Supplies a custom palette for menus, tool strips, panels, status strips and overflow buttons by
 * overriding color properties of the library's ProfessionalColorTable, which the professional tool
 * strip renderer reads when painting. Each getter builds its Color anew from a constant on every
 * read, so the class keeps no state. Any color it does not override still comes from the base
 * table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Norvedex
{
    class CustomProfessionalColors : ProfessionalColorTable
    {
        public override Color MenuItemSelected
        {
            get
            {
                // ColorTranslator.FromWin32 reads its integer as a Win32 COLORREF, with red in the
                // lowest byte, so each hex literal in this class is written in blue, green, red
                // order rather than the red, green, blue order of a web color.
                return ColorTranslator.FromWin32(0xEED2C1);
            }
        }
        public override Color MenuBorder
        {
            get
            {
                return ColorTranslator.FromWin32(0x7A868A);
            }
        }
        /// <summary>
        /// Uses the same value as ButtonSelectedBorder, so a highlighted menu item and a
        /// highlighted button share one border color.
        /// </summary>
        public override Color MenuItemBorder
        {
            get
            {
                return ColorTranslator.FromWin32(0xC56A31);
            }
        }

        public override Color ToolStripDropDownBackground
        {
            get { return ColorTranslator.FromWin32(0xF9FCFC); }
        }

        public override Color ImageMarginGradientBegin
        {
            get { return ColorTranslator.FromWin32(0xFBFEFE); }
        }

        public override Color ImageMarginGradientMiddle
        {
            // Given in Color.FromArgb's red, green, blue argument order, unlike the FromWin32
            // literals around it.
            get { return Color.FromArgb(242, 242, 238); }
        }

        public override Color ImageMarginGradientEnd
        {
            get { return ColorTranslator.FromWin32(0xACC3C4); }
        }

        public override Color ToolStripGradientBegin
        {
            get { return ColorTranslator.FromWin32(0xF5F9FA); }
        }

        public override Color ToolStripGradientMiddle
        {
            get { return ColorTranslator.FromWin32(0xEBEEEF); }
        }

        public override Color ToolStripGradientEnd
        {
            get { return ColorTranslator.FromWin32(0xA8C0C0); }
        }

        public override Color ButtonSelectedGradientBegin
        {
            // Begin, middle and end share one value, so the selected button gradient paints as a
            // flat fill; the pressed button set below does the same with its own value.
            get { return ColorTranslator.FromWin32(0xEFD3C6); }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get { return ColorTranslator.FromWin32(0xEFD3C6); }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get { return ColorTranslator.FromWin32(0xEFD3C6); }
        }

        public override Color ButtonSelectedBorder
        {
            get { return ColorTranslator.FromWin32(0xC56A31); }
        }

        public override Color ButtonPressedGradientBegin
        {
            get { return ColorTranslator.FromWin32(0xE2B598); }
        }

        public override Color ButtonPressedGradientMiddle
        {
            get { return ColorTranslator.FromWin32(0xE2B598); }
        }

        public override Color ButtonPressedGradientEnd
        {
            get { return ColorTranslator.FromWin32(0xE2B598); }
        }

        public override Color ToolStripPanelGradientBegin
        {
            get { return ColorTranslator.FromWin32(0xD7E5E5); }
        }

        public override Color ToolStripPanelGradientEnd
        {
            get { return ColorTranslator.FromWin32(0xE7F2F3); }
        }

        public override Color ToolStripBorder
        {
            get { return ColorTranslator.FromWin32(0x828F92); }
        }

        public override Color OverflowButtonGradientBegin
        {
            get { return ColorTranslator.FromWin32(0xEBEEEF); }
        }

        public override Color OverflowButtonGradientMiddle
        {
            get { return Color.FromArgb(211,211,194); }
        }

        public override Color OverflowButtonGradientEnd
        {
            get { return ColorTranslator.FromWin32(0x7E9898); }
        }

        /// <summary>
        /// Takes the ToolStripGradientEnd and ToolStripGradientBegin values in reverse, so the
        /// status strip runs the tool strip's colors in the opposite direction.
        /// </summary>
        public override Color StatusStripGradientBegin
        {
            get { return ColorTranslator.FromWin32(0xA8C0C0); }
        }

        public override Color StatusStripGradientEnd
        {
            get { return ColorTranslator.FromWin32(0xF5F9FA); }
        }

        /// <summary>
        /// Repeats the ToolStripPanel begin and end values, so the menu strip and the tool strip
        /// panel share one gradient.
        /// </summary>
        public override Color MenuStripGradientBegin
        {
            get { return ColorTranslator.FromWin32(0xD7E5E5); }
        }

        public override Color MenuStripGradientEnd
        {
            get { return ColorTranslator.FromWin32(0xE7F2F3); }
        }

    }
}
