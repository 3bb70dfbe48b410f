/*
 * Keeps a right-aligned text box that holds a decimal in the current culture's number format.
 * Typing is filtered in OnKeyPress, OnValidating re-parses the text and reformats it with
 * DecimalDigit places, and Value converts between that text and a nullable decimal. Each step
 * reads CultureInfo.CurrentCulture afresh, so a culture change applies at the next key, validation
 * or Value access.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

namespace Norvedex
{
    // DecimalTextBox
    public class DecimalTextBox : TextBox
    {
        /// <summary>
        /// Number of places after the decimal point used by the "N" format in OnValidating and the
        /// Value setter; defaults to two.
        /// </summary>
        int decimalDigit = 2;

        public DecimalTextBox()
        {
            this.TextAlign = HorizontalAlignment.Right;
            this.Text = "";
        }

        public decimal? Value
        {
            get
            {
                NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
                // The variable holds the group separator, which is stripped before parsing; in
                // en-US "1,234.50" becomes "1234.50" and parses as 1234.50. Empty or unparseable
                // text returns null.
                string decimalSeparator = numberFormatInfo.NumberGroupSeparator;
                decimal decimalValue;
                string s = this.Text;
                s = s.Replace(decimalSeparator, "");
                if (decimal.TryParse(s, out decimalValue))
                {
                    return decimalValue;
                }
                return null;
            }

            set
            {
                NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
                string decimalSeparator = numberFormatInfo.NumberGroupSeparator;
                decimal decimalValue;
                string decimalString = value.ToString()
                    .Replace(decimalSeparator, "");
                if (Convert.IsDBNull(value))
                {
                    this.Text = "";
                }
                else
                {
                    // A null value clears the text; otherwise the value is shown with DecimalDigit
                    // places, so 1234.5 with the default of two shows as "1,234.50" in en-US.
                    if (!value.HasValue)
                    {
                        this.Text = "";
                    }
                    else if (decimal.TryParse(decimalString, out decimalValue))
                    {
                        this.Text = decimalValue.ToString("N" + decimalDigit.ToString());
                    }
                    else
                    {
                        this.Text = "";
                    }
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        protected override void OnEnter(System.EventArgs e)
        {
            base.OnEnter(e);

        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // The base call raises Validating first, so subscribers see the text as typed, before
            // it is reformatted below.
            base.OnValidating(e);

            NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparator = numberFormatInfo.NumberGroupSeparator;            
            this.Text = this.Text.Replace(decimalSeparator, "");

            decimal decimalValue;
            if (decimal.TryParse(this.Text, out decimalValue))
            {
                this.Text = decimalValue.ToString("N" + decimalDigit.ToString());
            }
            else
            {
                // Text that does not parse is cleared rather than kept, and the event is not
                // cancelled, so focus still leaves the box.
                this.Text = "";
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The base call raises KeyPress before the filtering below, so this check sees any
            // KeyChar a subscriber set.
            base.OnKeyPress(e);

            NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
            string groupSeparator = numberFormatInfo.NumberGroupSeparator;
            string negativeSign = numberFormatInfo.NegativeSign;

            string keyInput = e.KeyChar.ToString();

            if (Char.IsDigit(e.KeyChar))
            {
                // Digits are OK
            }
            else if (keyInput.Equals(decimalSeparator) || keyInput.Equals(groupSeparator)
                || keyInput.Equals(negativeSign))
            {
                // Separators and the negative sign are OK
            }
            else if (e.KeyChar == '\b')
            {
                // Backspace key is OK
            }
            else if ((e.KeyChar == '.'))
            {
                // Reached only when '.' is neither of the culture's separators nor its negative
                // sign, as in a culture using ',' for decimals and a space for groups; the typed
                // '.' is then swapped for the first character of the decimal separator.
                e.KeyChar = decimalSeparator[0];
            }
            else
            {
                // Swallow this invalid key
                e.Handled = true;
            }
        }

        /// <summary>
        /// Changing this reformats nothing at once; the new count applies at the next validation or
        /// Value set, where 3 gives the format "N3".
        /// </summary>
        public int DecimalDigit
        {
            get
            {
                return decimalDigit;
            }
            set
            {
                decimalDigit = value;
            }
        }

    }
}
