// Stand-in for the extended DataGrid control GridExSource.GridEx (outside code that no registry
// serves): a DataGrid that reports a click on a column header, and with RowSelect selects the
// whole row of a clicked cell. Only the members the program uses.
using System;
using System.Windows.Forms;

namespace GridExSource
{
    /// <summary>The clicked header's column: an index into the table style's GridColumnStyles.</summary>
    public class DataGridHeaderEventArgs : EventArgs
    {
        public DataGridHeaderEventArgs(int column)
        {
            Column = column;
        }

        public int Column { get; private set; }
    }

    public delegate void HeaderEventHandler(DataGridHeaderEventArgs e);

    public class GridEx : DataGrid
    {
        /// <summary>Raised when a column header is clicked.</summary>
        public event HeaderEventHandler HeaderClicked;

        /// <summary>Selects the whole row of a clicked cell.</summary>
        public bool RowSelect { get; set; }

        /// <summary>Search as the user types; the program keeps it off, and it does nothing here.</summary>
        public bool AutoSearch { get; set; }

        /// <summary>The table style in use (-1: none chosen).</summary>
        public int CurrentStyleIndex { get; set; }

        /// <summary>Take the colours of the parent grid style; the program keeps it off.</summary>
        public bool UseGridParentStyle { get; set; }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type == HitTestType.ColumnHeader)
                OnHeaderClicked(new DataGridHeaderEventArgs(hit.Column));
            else if (RowSelect && hit.Type == HitTestType.Cell)
                Select(hit.Row);
        }

        protected virtual void OnHeaderClicked(DataGridHeaderEventArgs e)
        {
            if (HeaderClicked != null)
                HeaderClicked(e);
        }
    }
}
