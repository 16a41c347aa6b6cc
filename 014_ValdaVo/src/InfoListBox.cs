/*
 * Owner-drawn list box of InfoItems that highlights the row under the mouse and picks its context
 * menu by hovered row. Mouse moves track the hovered index in lastIndex and repaint only when it
 * changes. Drawing reads the cursor position directly, so the highlight follows the mouse rather
 * than the selection. Double-clicking runs the selected item's Action, and RefreshView asks each
 * item to rebuild its text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for InfoListBox.
	/// </summary>
	public class InfoListBox : System.Windows.Forms.ListBox
	{
		private ContextMenu contextMenuPatient; 
		private ContextMenu contextMenuMonitor; 
		int lastIndex = -1; // invalidate first time around
		public InfoListBox()
		{
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.contextMenuPatient = new ContextMenu();
			this.contextMenuMonitor = new ContextMenu();
		}

		public ContextMenu PatientContextMenu
		{
			get { return contextMenuPatient; }
			set { contextMenuPatient = value; }
		}

		public ContextMenu MonitorContextMenu
		{
			get { return contextMenuMonitor; }
			set { contextMenuMonitor = value; }
		}

		public void AddInfoItem( InfoItem ii )
		{
			this.Items.Add( ii ); 
		}



		protected override void OnDoubleClick( System.EventArgs e )
		{
			// The cast assumes every item is an InfoItem, as added through AddInfoItem.
			if( -1 != SelectedIndex ) 
				((InfoItem)SelectedItem).Action();
			
			base.OnDoubleClick( e ); 
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			int idx = IndexFromPoint( PointToClient(Cursor.Position) );

			if( lastIndex != idx )
			{
				lastIndex = idx; 

				// handle indexes here
				if( 1 == lastIndex )
				{
					this.ContextMenu = contextMenuMonitor; 
				}
				else
				{
					this.ContextMenu = contextMenuPatient; 
				}
				
				Invalidate();
				Update();
			}
			base.OnMouseMove (e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			// The reset forces the first move after entering to repaint and choose a menu, even if
			// the cursor lands on the same row as before.
			lastIndex = -1; 
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Repaints so the rows are redrawn against the cursor's new position.
			Invalidate();
			Update();
			base.OnMouseLeave (e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if( -1 == e.Index )
				return;
		
			e.Graphics.FillRectangle( Brushes.DarkGray, e.Bounds );
		
			if( e.Index == IndexFromPoint( PointToClient( Cursor.Position ) ) )
				e.Graphics.DrawString( this.Items[e.Index].ToString(), this.Font, Brushes.Black, (PointF)new Point(0,e.Bounds.Y) );
			else
				e.Graphics.DrawString( this.Items[e.Index].ToString(), this.Font, Brushes.WhiteSmoke, (PointF)new Point(0,e.Bounds.Y) );
			base.OnDrawItem (e);
		}

		public void DrawToPrint( Graphics _gfx, Rectangle _bounds )
		{
			_gfx.FillRectangle( Brushes.DarkGray, _bounds );
			for( int k = 0; k < this.Items.Count; k++ )
			{
				// Rows are stacked one font height apart from the top of the bounds, e.g. item 2
				// sits at bounds.Y + 2 * Font.Height. All rows are drawn in white, with no hover
				// highlight.
				_gfx.DrawString( Items[k].ToString(), Font, Brushes.White, new RectangleF( Convert.ToSingle(_bounds.X), 
					Convert.ToSingle(_bounds.Y + (Font.Height * k)), Convert.ToSingle(_bounds.Width), 
					Convert.ToSingle(Font.Height) ) );

			}
		}

		public void RefreshView()
		{
			foreach( InfoItem i in Items )
			{
				i.RefreshView();
			}
		}
	}
}
