/*
 * Bundles a control with the table layout column, row and dock style used when embedding it, plus
 * a ListViewItem reference.
 */
using System.Windows.Forms;


namespace DRAROREL_Setting {
	//Scrollable（スクロールするコントロール）のラッパー
	public class EmbeddedControl
    {
		//スクロールするコントロール
		public Control Control;
        //テーブルレイアウトに埋め込んだ、コントロールがある列
		public int Column;
        //テーブルレイアウトに埋め込んだ、コントロールがある行
		public int Row;
        //テーブルレイアウト埋め込み後に、コントロールをパネルに合わせて拡大　
        //を設定する
		public DockStyle Dock;
        public ListViewItem Item;
    };
}
