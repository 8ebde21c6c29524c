/*
 * Extends ListView with child controls pinned over cells and a two-pixel line that marks a drop
 * position. AddEmbeddedControl records each control with its ListViewItem. After every paint,
 * scroll or wheel message, WndProc re-centres the controls in their cells and redraws the line.
 * The line's row comes from LineBefore or LineAfter, and each setter refreshes it at once.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DRAROREL_Setting
{
	/// <summary>
	///  セルにコントロールを埋め込み、ドラッグ中の挿入線を描くリストビュー
	/// </summary>
	public class ListViewEx : ListView
	{
		private const int WM_PAINT = 0x000F;
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int WM_MOUSEWHEEL = 0x020A;

		/// <summary>
		///  埋め込んだコントロールのリスト（EmbeddedControl）
		/// </summary>
		public ArrayList _embeddedControls = new ArrayList();

		/// <summary>
		///  ドラッグ中の挿入線
		/// </summary>
		private Label m_insertLine = new Label();

		private const int m_iCheckBoxWidth = 20;

		private int m_iLineBefore = -1;
		private int m_iLineAfter = -1;

		public ListViewEx()
		{
			m_insertLine.BackColor = Color.Black;
			m_insertLine.Height = 2;
			m_insertLine.Visible = false;
			Controls.Add(m_insertLine);
		}

		/// <summary>
		///  この行の前に挿入線を描く（-1 は描かない）
		/// </summary>
		public int LineBefore
		{
			get { return m_iLineBefore; }
			set { m_iLineBefore = value; UpdateInsertLine(); }
		}

		/// <summary>
		///  この行の後に挿入線を描く（-1 は描かない）
		/// </summary>
		public int LineAfter
		{
			get { return m_iLineAfter; }
			set { m_iLineAfter = value; UpdateInsertLine(); }
		}

		/// <summary>
		///  コントロールを指定したセルの上に表示する
		/// </summary>
		public void AddEmbeddedControl(Control control, int column, int row)
		{
			EmbeddedControl ec = new EmbeddedControl();
			ec.Control = control;
			ec.Column = column;
			ec.Row = row;
			// Keeping the item, not just the row index, lets the control follow its item after
			// reordering; an out-of-range row throws here.
			ec.Item = Items[row];
			_embeddedControls.Add(ec);
			Controls.Add(control);
			control.BringToFront();
			PlaceControl(ec);
		}

		/// <summary>
		///  埋め込んだコントロールを全てビューから外す
		/// </summary>
		public void RemoveEmbeddedControl()
		{
			foreach (EmbeddedControl ec in _embeddedControls)
			{
				Controls.Remove(ec.Control);
			}
		}

		protected override void WndProc(ref Message m)
		{
			// The base runs first so positions are taken after the list has painted or scrolled.
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT || m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
			{
				// 行の移動・スクロール後も、コントロールをその行のセルに合わせる
				foreach (EmbeddedControl ec in _embeddedControls)
				{
					PlaceControl(ec);
				}
				UpdateInsertLine();
			}
		}

		private void PlaceControl(EmbeddedControl ec)
		{
			// 一時的にリストから外された行（並べ替え中）は動かさない
			if (ec.Item.ListView != this)
			{
				return;
			}
			Rectangle rowRect = ec.Item.GetBounds(ItemBoundsPortion.Entire);
			int left = rowRect.Left;
			for (int i = 0; i < ec.Column; i++)
			{
				left += Columns[i].Width;
			}
			Rectangle cell = new Rectangle(left, rowRect.Top, Columns[ec.Column].Width, rowRect.Height);
			if (ec.Column == 0 && CheckBoxes)
			{
				// 先頭列のチェックボックスは隠さない
				cell.X += m_iCheckBoxWidth;
				cell.Width -= m_iCheckBoxWidth;
			}
			// Cell x is the row's left edge plus the earlier column widths, e.g. widths 100 and 60
			// with a 30-wide control in column 1 give x = left + 100 + 15.
			Point p = new Point(cell.Left + (cell.Width - ec.Control.Width) / 2, cell.Top + (cell.Height - ec.Control.Height) / 2);
			// Moving only on change avoids a move, and the repaint it causes, on every WM_PAINT.
			if (ec.Control.Location != p)
			{
				ec.Control.Location = p;
			}
		}

		private void UpdateInsertLine()
		{
			// LineBefore takes precedence; the line is centred on the row edge, e.g. a row top of
			// 40 gives a line covering pixels 39 and 40.
			int row = m_iLineBefore >= 0 ? m_iLineBefore : m_iLineAfter;
			if (row < 0 || row >= Items.Count)
			{
				m_insertLine.Visible = false;
				return;
			}
			Rectangle rowRect = Items[row].GetBounds(ItemBoundsPortion.Entire);
			int y = m_iLineBefore >= 0 ? rowRect.Top : rowRect.Bottom;
			m_insertLine.Bounds = new Rectangle(0, y - 1, ClientSize.Width, 2);
			m_insertLine.Visible = true;
			m_insertLine.BringToFront();
		}
	}
}
