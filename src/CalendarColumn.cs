/*
 * Lets a DataGridView column show dates in short format and edit them with a date picker.
 * CalendarColumn installs a CalendarCell template. The cell names CalendarEditingControl as its
 * editor and DateTime as its value type, and the grid hosts that control while a cell is being
 * edited. The control loads the current cell's value in PrepareEditingControlForEdit and reports
 * user changes back to the grid through OnValueChanged. The ustawianie flag keeps the control's
 * own Value assignments from marking the cell dirty.
 */
using System;
using System.Windows.Forms;

namespace Norvedex
{
	/// <summary>
	/// Kolumna DataGridView z edycją daty (DateTimePicker)
	/// </summary>
	public class CalendarColumn : DataGridViewColumn
	{
		public CalendarColumn() : base(new CalendarCell())
		{
		}

		public override DataGridViewCell CellTemplate
		{
			get { return base.CellTemplate; }
			set
			{
				// A null template is passed on unchecked. Any other template must pass the
				// IsAssignableFrom test against CalendarCell, or the setter throws before the base
				// template is replaced.
				if (value != null && !value.GetType().IsAssignableFrom(typeof(CalendarCell)))
				{
					throw new InvalidCastException("Wymagana komórka typu CalendarCell");
				}
				base.CellTemplate = value;
			}
		}
	}

	/// <summary>
	/// Komórka DataGridView z datą (krótki format)
	/// </summary>
	public class CalendarCell : DataGridViewTextBoxCell
	{
		public CalendarCell() : base()
		{
			// "d" is the standard short date pattern, so display agrees with the picker's Short
			// format and with ToShortDateString in the editor.
			this.Style.Format = "d";
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Mono: DataGridViewTextBoxCell podmienia tu kontrolkę edycji na własne pole tekstowe;
			// datę ustawia CalendarEditingControl.PrepareEditingControlForEdit
			if (Type.GetType("Mono.Runtime") == null)
			{
				base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			}
		}

		public override Type EditType
		{
			get { return typeof(CalendarEditingControl); }
		}

		public override Type ValueType
		{
			get { return typeof(DateTime); }
		}

		public override object DefaultNewRowValue
		{
			// Rows added through the grid's new-row line start at today's date.
			get { return DateTime.Today; }
		}
	}

	/// <summary>
	/// Kontrolka edycji komórki CalendarCell
	/// </summary>
	class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
	{
		private DataGridView dataGridView;
		private bool valueChanged = false;
		/// <summary>
		/// True only while the control assigns Value itself, so OnValueChanged can tell those
		/// assignments from the user's.
		/// </summary>
		private bool ustawianie = false;
		private int rowIndex;

		public CalendarEditingControl()
		{
			this.Format = DateTimePickerFormat.Short;
		}

		public object EditingControlFormattedValue
		{
			// The date is returned as short date text in the current culture, which is what the
			// grid parses back into the cell.
			get { return this.Value.ToShortDateString(); }
			set
			{
				DateTime data;
				// Values that are not strings, or that DateTime.TryParse rejects, are ignored and
				// the picker keeps its date.
				if (value is string && DateTime.TryParse((string)value, out data))
				{
					ustawianie = true;
					this.Value = data;
					ustawianie = false;
				}
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			this.Font = dataGridViewCellStyle.Font;
			this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
			this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
		}

		public int EditingControlRowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }
		}

		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			// Masking with KeyCode drops modifiers, so Shift+Left is handled the same way as Left.
			switch (key & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Down:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageDown:
				case Keys.PageUp:
					return true;
				default:
					// Other keys go to the grid only when the grid asks for them; otherwise the
					// picker keeps them.
					return !dataGridViewWantsInputKey;
			}
		}

		/// <summary>
		/// Ustawia datę z bieżącej komórki (DateTime lub tekst daty; pusta = dzisiaj)
		/// </summary>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			// The value is read straight from the grid's current cell, so it works even where
			// InitializeEditingControl skipped the base call. A DateTime is used as is, text that
			// TryParse accepts is converted, and null or unparseable text gives today.
			object wartosc = (dataGridView != null && dataGridView.CurrentCell != null) ? dataGridView.CurrentCell.Value : null;
			DateTime data;
			if (wartosc is DateTime)
				data = (DateTime)wartosc;
			else if (wartosc == null || !DateTime.TryParse(wartosc.ToString(), out data))
				data = DateTime.Today;
			ustawianie = true;
			this.Value = data;
			ustawianie = false;
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		public bool EditingControlValueChanged
		{
			get { return valueChanged; }
			set { valueChanged = value; }
		}

		public Cursor EditingPanelCursor
		{
			get { return base.Cursor; }
		}

		protected override void OnValueChanged(EventArgs eventargs)
		{
			// Only changes made by the user while the control is hosted in a grid set valueChanged
			// and mark the cell dirty, so the grid commits the new value when editing ends.
			if (!ustawianie && this.EditingControlDataGridView != null)
			{
				valueChanged = true;
				this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
			}
			base.OnValueChanged(eventargs);
		}
	}
}
