/*
 * Extends the GTK text cell renderer with an ActionColumnType tag, so that shared edit handlers
 * can tell which column was edited. Also defines event arguments that carry an error message.
 */
using System;
using Gtk;

namespace Modules.Animation
{
    public class TreeCellRendererText : CellRendererText
    {
        ActionColumnType columnType;
        
        public ActionColumnType ActionColumnType
        {
            get { return columnType; }
            set { columnType = value; }
        }
    }
    
    public class ErrorInfoEventArgs:EventArgs
    {
        public string Error { get; private set; }
        
        public ErrorInfoEventArgs(string error)
        {
            this.Error = error;
        }
    }
}
