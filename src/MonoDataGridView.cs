using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace CSVViewer400
{
    /// <summary>
    /// A DataGridView that does under Mono what .NET's does and Form1 counts on: Sort(column,
    /// direction) raises SortCompare for each compared pair of rows, and a header shows every line
    /// of its text, as Filter's "[FILTERED]" mark stands on the third.
    /// </summary>
    public class MonoDataGridView : DataGridView, IComparer
    {
        private DataGridViewColumn SortColumn;
        private int[] Ranks;

        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            // The rows are compared while they stand in place, since the handler reads them back
            // as Rows[e.RowIndex1]; only then is each row moved to its rank.
            SortColumn = dataGridViewColumn;
            int[] order = new int[Rows.Count];
            for (int i = 0; i < order.Length; i++)
                order[i] = i;

            Array.Sort(order, CompareRows);
            if (direction == ListSortDirection.Descending)
                Array.Reverse(order);

            Ranks = new int[order.Length];
            for (int i = 0; i < order.Length; i++)
                Ranks[order[i]] = i;

            // Sort(IComparer) clears the current cell; it moves with its row instead.
            DataGridViewCell current = CurrentCell;
            Sort(this);
            CurrentCell = current;
        }

        private int CompareRows(int RowIndex1, int RowIndex2)
        {
            DataGridViewSortCompareEventArgs e = new DataGridViewSortCompareEventArgs(SortColumn,
                this[SortColumn.Index, RowIndex1].Value, this[SortColumn.Index, RowIndex2].Value, RowIndex1, RowIndex2);
            OnSortCompare(e);
            return e.SortResult;
        }

        /// <summary>
        /// Orders rows by the ranks worked out in Sort; a row keeps its old Index until the sort ends.
        /// </summary>
        public int Compare(object x, object y)
        {
            return Ranks[((DataGridViewRow)x).Index] - Ranks[((DataGridViewRow)y).Index];
        }

        /// <summary>
        /// Mono neither regrows the headers when a HeaderText changes nor draws a header's text past
        /// its first line; these two do both.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (ColumnCount > 0)
                AutoResizeColumnHeadersHeight();
            base.OnPaint(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.RowIndex == -1 && e.ColumnIndex >= 0 && !e.Handled)
            {
                e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
                TextRenderer.DrawText(e.Graphics, (string)e.FormattedValue, e.CellStyle.Font, e.CellBounds,
                    e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                e.Handled = true;
            }
        }
    }
}
