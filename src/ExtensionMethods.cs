using System;
using System.Windows.Forms;
using System.Reflection;

namespace Norvedex
{
    /// <summary>
    /// Extension methods
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// DoubleBuffered is protected on Control, so reflection sets it. This cuts grid flicker
        /// while scrolling and repainting.
        /// </summary>
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }

        /// <summary>
        /// Replaces a cell of a grid row. Mono's row.Cells[i] = cell inserts the cell before the old
        /// one, so the old cell left after it is dropped.
        /// </summary>
        public static void KomorkaZastap(this DataGridViewRow row, int index, DataGridViewCell cell)
        {
            row.Cells[index] = cell;
            if (row.Cells.Count > row.DataGridView.Columns.Count) row.Cells.RemoveAt(index + 1);
        }
    }
}
