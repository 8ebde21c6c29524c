/*
 * Edits and stores two ordered application lists, one shortcut-key entry and one volume flag in a
 * tabbed WinForms dialog; each list can be reordered and each entry edited. The constructor reads
 * all data through registry helper objects. MainForm_Load then builds each list view, with
 * embedded icon, edit, up and down controls per row, and removes the tabs whose Check...Show call
 * returns 0. Each list keeps its data list and list view in the same order, so every arrow move or
 * drag changes both, and every save first renumbers iAppShowOrder from 1. A global mouse hook
 * finishes drags that are released outside a list, and the highlight colour built from three
 * native calls is painted by hand on the row at the current index.
 */
using System.Drawing;
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices; 
using System.Collections.Generic;
using DRAROREL_Setting.LocalizationClass;

namespace DRAROREL_Setting
{
    /// <summary>
    /// Settings dialog with up to four tabs: remote launcher (VALBERIO list), remote setting (VRL list),
    /// shortcut key (Skey) and sound. The two lists follow one pattern. Each keeps a data list and
    /// a list view in the same order, indexed by the same position, along with its own selection
    /// index, drag state and empty flag. The arrow-button images and the selected-row colour are
    /// shared by both.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container that owns the ImageLists created with it in InitializeComponent; Dispose
        /// releases it together with them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Import UI Controls
        /// <summary>
        ///  タブコントロール
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;

        /// <summary>
        ///  「Setting」 タブページ
        /// </summary>
        private System.Windows.Forms.TabPage Setting;

        /// <summary>
        ///  「保存」 ボタン
        /// </summary>
        private System.Windows.Forms.Button btnSave;

        /// <summary>
        ///  「Setting」 タブページ タイトル
        /// </summary>
        private System.Windows.Forms.Label MainForm_Title;

        /// <summary>
        ///  既定アイコンリスト
        /// </summary>
        private System.Windows.Forms.ImageList DefaultIconList;

        /// <summary>
        ///  「Skey」 タブページ
        /// </summary>
        private System.Windows.Forms.TabPage Skey;

        /// <summary>
        ///  「OK」 ボタン
        /// </summary>
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        ///  「Skey」 ショートカットキー アイコン
        /// </summary>
        private System.Windows.Forms.PictureBox pbSkeyIcon;

        /// <summary>
        ///  「Skey」 ショートカットキー 表示名
        /// </summary>
        private System.Windows.Forms.TextBox tbSettingName;

        /// <summary>
        ///  「Skey」 ショートカットキー パス名 (ファイル名)
        /// </summary>
        private System.Windows.Forms.TextBox tbExePath;

        /// <summary>
        ///  「Skey」 ショートカットキー 作業フォルダ参照ボタン
        /// </summary>
        private System.Windows.Forms.Button btnBrowse;

        /// <summary>
        ///  「Skey」 ショートカットキー 説明
        /// </summary>
        private System.Windows.Forms.TextBox tbComment;

        /// <summary>
        ///  「Skey」 ショートカットキー 実行オプション
        /// </summary>
        private System.Windows.Forms.TextBox tbOptionStart;

        /// <summary>
        ///  「Skey」 ショートカットキー 作業フォルダ
        /// </summary>
        private System.Windows.Forms.TextBox tbWorkPath;

        /// <summary>
        ///  「Skey」 ショートカットキー "開く (ファイルダイアログオペン)
        /// </summary>
        private System.Windows.Forms.Button btnSelectExe;

        /// <summary>
        ///  「Setting」表示アプリケーションのリスト画面
        /// </summary>
        ListViewEx ListView_Main;

        /// <summary>
        ///  デフォルトの「リセット」ボタン
        /// </summary>
        private System.Windows.Forms.Button btnReset;

        /// <summary>
        ///  「 Skey」デフォルトの「リセット」ボタン
        /// </summary>
        private System.Windows.Forms.Button btnResetSKey;

        /// <summary>
        ///  共通  「OK」ボタン
        /// </summary>
        private System.Windows.Forms.Button btnCommonOK;

        /// <summary>
        ///  共通「キャンセル」ボタン 
        /// </summary>
        private System.Windows.Forms.Button btnCommonCancel;

        /// <summary>
        ///  「Skey」タイトル
        /// </summary>
        private System.Windows.Forms.Label lbSKeyTitle;

        /// <summary>
        ///  「Skey」グループボックス
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;

        /// <summary>
        ///  グループボックス
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        ///  グループボックス
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;

        /// <summary>
        ///  ラベル
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        ///  ラベル
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        ///  「Sound」 タブページ
        /// </summary>
        private System.Windows.Forms.TabPage Sound;

        /// <summary>
        ///  「Sound」グループボックス
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox4;

        /// <summary>
        ///  「Sound」ラベル
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        ///  「Sound」 チェックボックス
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;

        /// <summary>
        ///  「Setting」のラベル
        /// </summary>
        private System.Windows.Forms.Label label4;

        /// <summary>
        ///  「Setting」の「編集」のラベル
        /// </summary>
        private System.Windows.Forms.Label label5;

        /// <summary>
        ///  「Setting」の「上へ」のラベル
        /// </summary>
        private System.Windows.Forms.Label label7;

        /// <summary>
        ///  「Setting」の「下へ」のラベル
        /// </summary>
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// 「Setting」の上矢印・下矢印のラベル
        /// </summary>
        private System.Windows.Forms.Label label8;

        /// <summary>
        /// 「Setting」の上矢印・下矢印のイメージリスト
        /// </summary>
        private System.Windows.Forms.ImageList ImageList;

        /// <summary>
        ///  「Skey」フォルダ選択ダイアログ
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        ///  「Sound」 アプリバージョン情報
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox6;

        /// <summary>
        ///  「Sound」著作権ラベル
        /// </summary>
        private System.Windows.Forms.Label copyrightLabel;

        /// <summary>
        ///  「Sound」アプリケーションバージョンラベル
        /// </summary>
        private System.Windows.Forms.Label versionLabel;

        /// <summary>
        ///  「Sound」アプリケーション名ラベル
        /// </summary>
        private System.Windows.Forms.Label appNameLabel;

        /// <summary>
        ///  「リモコンランチャー」ページ
        /// </summary>
        private System.Windows.Forms.TabPage AMBTab;

        /// <summary>
        ///  「上下移動」アイテムタイトル
        /// </summary>
        private System.Windows.Forms.Label colSortLabel;

        /// <summary>
        ///  「編集」アイテムタイトル
        /// </summary>
        private System.Windows.Forms.Label colEditLabel;

        /// <summary>
        ///  「アプリ名」アイテムタイトル
        /// </summary>
        private System.Windows.Forms.Label colNameLabel;

        /// <summary>
        ///  「アイコン」アイテムタイトル
        /// </summary>
        private System.Windows.Forms.Label colIconLabel;

        /// <summary>
        ///  「リセット」ボタンタイトル
        /// </summary>
        private System.Windows.Forms.Button valberioRecoverButton;

        /// <summary>
        ///  「適用」ボタンタイトル
        /// </summary>
        private System.Windows.Forms.Button valberioApplyButton;

        /// <summary>
        ///  「リモコンランチャー」
        /// </summary>
        ListViewEx AMBListView_Main;

        /// <summary>
        ///  「リモコンランチャー」
        /// </summary>
        private System.Windows.Forms.ImageList VALBERIOImageList;

        /// <summary>
        ///  「リモコンランチャー」タイトル
        /// </summary>
        private System.Windows.Forms.Label tabTitleLabel;
        #endregion

        #region Import MainFormClass
        /// <summary>
        /// The three native calls each return one byte of a system colour; MainForm_Load combines
        /// them into m_listViewBackColor, so the DLL must be found beside the program when the form
        /// loads.
        /// </summary>
        [DllImport("ExtractIcon.dll", EntryPoint = "GetSysRed")]
        public static extern byte GetSysRed();

        [DllImport("ExtractIcon.dll", EntryPoint = "GetSysGreen")]
        public static extern byte GetSysGreen();

        [DllImport("ExtractIcon.dll", EntryPoint = "GetSysBlue")]
        public static extern byte GetSysBlue();
        #endregion

        #region Parameter
        /// <summary>
        ///  ユーザー選択アプリケーションのイメージインデックス
        /// </summary>
        private int iUserDefinePicRow;

        /// <summary>
        ///  ユーザー選択アプリケーションのImageオブジェクト
        /// </summary>
        private System.Drawing.Image m_imageUserDefine;

        ///<summary>
        ///  Skey.iniの情報
        /// </summary>
        private SkeyStruct m_strSKeyStruct;

        /// <summary>
        ///  「Setting」ページ多言語対応オブジェクト
        /// </summary>
        private DRAROREL_Setting.LocalizationClass.StringProvider m_stringProvider 
            = DRAROREL_Setting.LocalizationClass.StringProvider.GetInstance();

        /// <summary>
        ///  VRLアプリケーション情報リスト
        /// </summary>
        private List<StructAppInfo> m_vRegistryInfoList = new List<StructAppInfo>();

        /// <summary>
        ///  AMLアプリケーション情報リスト
        /// </summary>
        private List<StructAppInfo> m_vVALBERIORegistryInfoList = new List<StructAppInfo>();

        /// <summary>
        ///  VRL設定記録を読み書きするためのオブジェクト
        /// </summary>
        private Cregeditry m_cregeditry = new Cregeditry();

        /// <summary>
        ///  AML設定記録を読み書きするためのオブジェクト
        /// </summary>
        private VALBERIOCregeditry m_VALBERIOCregeditry = new VALBERIOCregeditry();

        /// <summary>
        ///  VRLアプリケーション情報編集画面オブジェクト
        /// </summary>
        private AddAppForm m_newAppForm;

        /// <summary>
        ///  AMLアプリケーション情報編集画面オブジェクト
        /// </summary>
        private VALBERIOAddAppForm m_newVALBERIOAppForm;

        /// <summary>
        ///  「Setting」画面ショートカットキーの設定を読み書きするためのオブジェクト
        /// </summary>
        private CSkeyRegeditry m_SkeyRegistry = new CSkeyRegeditry();

        /// <summary>
        ///  「Setting」画面ドラッグアイテム
        /// </summary>
        private ListViewItem _itemDnD = null;

        /// <summary>
        ///  「Setting」画面フォーカスのアプリケーション
        /// </summary>
        private ListViewItem m_lviSelectListViewItem = null;

        /// <summary>
        ///  「リモコンランチャー」画面ドラッグアイテム
        /// </summary>
        private ListViewItem _AMLitemDnD = null;

        /// <summary>
        ///  「リモコンランチャー」画面フォーカスのアプリケーション
        /// </summary>
        private ListViewItem m_lviVALBERIOSelectListViewItem = null;

        /// <summary>
        ///  リストビューのアイテム空白位置をクリックしたか格納するフラグ
        /// </summary>
        private bool m_bClickBlankFlag = false;

        /// <summary>
        ///  「リモコンランチャー」リストビューのアイテム空白位置をクリックしたか格納するフラグ
        /// </summary>
        private bool m_bVALBERIOClickBlankFlag = false;

        /// <summary>
        ///  ユーザー選択アプリケーションが存在かどうかを格納するフラグ
        /// </summary>
        private bool m_bExistUserDefApp = false;

        /// <summary>
        ///  VRLアプリケーションリストが空かどうかを格納するフラグ
        /// </summary>
        private bool m_bAppListIsNull = false;

        /// <summary>
        ///  「Setting」ドラッグ開始時のアイテムインデックス
        /// </summary>
        private int m_iItemDragBeforeNo = -1;

        /// <summary>
        ///  SelectedIndexChanged 処理信号数
        /// </summary>
        private int m_iItemChangeSendNo = 0;

        /// <summary>
        /// 「Setting」リストビューのドラッグ中の最後のマウスY座標
        /// </summary>
        private int m_iLvLastItemBottom = -1;

        /// <summary>
        ///  「Setting」現在の選択インデックス
        /// </summary>
        private int m_iCurSelItemNo = -1;

        /// <summary>
        ///  「リモコンランチャー」画面現在の選択インデックス
        /// </summary>
        private int m_iVALBERIOCurSelItemNo = -1;

        /// <summary>
        /// 「リモコンランチャー」リストビューのドラッグ中の最後のマウスY座標
        /// </summary>
        private int m_iVALBERIOLvLastItemBottom = -1;

        /// <summary>
        ///  上移動パスリスト
        /// </summary>
        private string[] m_strIconPath_Up =
        new string[]{
			"\\Icon\\up_disabled.png",
			"\\Icon\\up_normal.png",
			"\\Icon\\up_over.png",
			"\\Icon\\up_down.png"
						};

		/// <summary>
		///  下移動パスリスト
		/// </summary>
		private string[] m_strIconPath_Down =
				new string[]{
			"\\Icon\\down_disabled.png",
			"\\Icon\\down_normal.png",
			"\\Icon\\down_over.png",
			"\\Icon\\down_down.png"
		};

		/// <summary>
		///  選択アイテムの背景色
		/// </summary>
		private System.Drawing.Color m_listViewBackColor = new System.Drawing.Color();

		/// <summary>
		///  ユーザーアクティビティの拡張クラス
		/// </summary>
		private UserActivityHook m_userActivityHook = null;

		/// <summary>
		///  「音量調整」の状態を格納するフラグ
		/// </summary>
		private bool m_bVolSet = false;

		/// <summary>
		///  「リモコンランチャー」リストが空かどうかを格納するフラグ
		/// </summary>
		private bool m_bVALBERIOAppListIsNull = false;

		/// <summary>
		///  「上下移動」＆「ドラッグ」開始時アイテムのインデックス
		/// </summary>
		private int m_iVALBERIOItemDragBeforeNo = -1;

		/// <summary>
		///  「リモコンランチャー」SelectedIndexChanged 処理信号数
		/// </summary>
		private int m_iVALBERIOItemChangeSendNo = 0;
		#endregion

		#region ComponentDesign
		/// <summary>
		///  使用したリソースを全てクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param> 
		protected override void Dispose(bool disposing)
		{
			// components is null only if InitializeComponent never ran; disposing is false on the
			// finalizer path, where managed objects must not be touched.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base class disposes the child controls and the window handle, so it must run
			// even when components is null.
			base.Dispose(disposing);
		}

		/// <summary>
		///  デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		///  コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.AMBTab = new System.Windows.Forms.TabPage();
			this.tabTitleLabel = new System.Windows.Forms.Label();
			this.colSortLabel = new System.Windows.Forms.Label();
			this.colEditLabel = new System.Windows.Forms.Label();
			this.colNameLabel = new System.Windows.Forms.Label();
			this.colIconLabel = new System.Windows.Forms.Label();
			this.valberioRecoverButton = new System.Windows.Forms.Button();
			this.valberioApplyButton = new System.Windows.Forms.Button();
			this.AMBListView_Main = new DRAROREL_Setting.ListViewEx();
			this.ImageList = new System.Windows.Forms.ImageList(this.components);
			this.Setting = new System.Windows.Forms.TabPage();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.MainForm_Title = new System.Windows.Forms.Label();
			this.ListView_Main = new DRAROREL_Setting.ListViewEx();
			this.Skey = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbOptionStart = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.tbWorkPath = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbExePath = new System.Windows.Forms.TextBox();
			this.btnSelectExe = new System.Windows.Forms.Button();
			this.lbSKeyTitle = new System.Windows.Forms.Label();
			this.tbComment = new System.Windows.Forms.TextBox();
			this.pbSkeyIcon = new System.Windows.Forms.PictureBox();
			this.tbSettingName = new System.Windows.Forms.TextBox();
			this.btnResetSKey = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.Sound = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.appNameLabel = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.DefaultIconList = new System.Windows.Forms.ImageList(this.components);
			this.btnCommonOK = new System.Windows.Forms.Button();
			this.btnCommonCancel = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.VALBERIOImageList = new System.Windows.Forms.ImageList(this.components);
			this.tabControl.SuspendLayout();
			this.AMBTab.SuspendLayout();
			this.Setting.SuspendLayout();
			this.Skey.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbSkeyIcon)).BeginInit();
			this.Sound.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.AMBTab);
			this.tabControl.Controls.Add(this.Setting);
			this.tabControl.Controls.Add(this.Skey);
			this.tabControl.Controls.Add(this.Sound);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Click += new System.EventHandler(this.tabControl1_Click);
			// 
			// AMBTab
			// 
			this.AMBTab.Controls.Add(this.tabTitleLabel);
			this.AMBTab.Controls.Add(this.colSortLabel);
			this.AMBTab.Controls.Add(this.colEditLabel);
			this.AMBTab.Controls.Add(this.colNameLabel);
			this.AMBTab.Controls.Add(this.colIconLabel);
			this.AMBTab.Controls.Add(this.valberioRecoverButton);
			this.AMBTab.Controls.Add(this.valberioApplyButton);
			this.AMBTab.Controls.Add(this.AMBListView_Main);
			resources.ApplyResources(this.AMBTab, "AMBTab");
			this.AMBTab.Name = "AMBTab";
			this.AMBTab.UseVisualStyleBackColor = true;
			// 
			// tabTitleLabel
			// 
			resources.ApplyResources(this.tabTitleLabel, "tabTitleLabel");
			this.tabTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
			this.tabTitleLabel.MaximumSize = new System.Drawing.Size(0, 23);
			this.tabTitleLabel.MinimumSize = new System.Drawing.Size(0, 23);
			this.tabTitleLabel.Name = "tabTitleLabel";
			// 
			// colSortLabel
			// 
			this.colSortLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.colSortLabel, "colSortLabel");
			this.colSortLabel.MinimumSize = new System.Drawing.Size(90, 20);
			this.colSortLabel.Name = "colSortLabel";
			// 
			// colEditLabel
			// 
			this.colEditLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.colEditLabel, "colEditLabel");
			this.colEditLabel.MinimumSize = new System.Drawing.Size(101, 20);
			this.colEditLabel.Name = "colEditLabel";
			// 
			// colNameLabel
			// 
			this.colNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.colNameLabel, "colNameLabel");
			this.colNameLabel.MinimumSize = new System.Drawing.Size(202, 20);
			this.colNameLabel.Name = "colNameLabel";
			// 
			// colIconLabel
			// 
			this.colIconLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.colIconLabel, "colIconLabel");
			this.colIconLabel.MinimumSize = new System.Drawing.Size(47, 20);
			this.colIconLabel.Name = "colIconLabel";
			// 
			// valberioRecoverButton
			// 
			resources.ApplyResources(this.valberioRecoverButton, "valberioRecoverButton");
			this.valberioRecoverButton.Name = "valberioRecoverButton";
			this.valberioRecoverButton.UseVisualStyleBackColor = true;
			this.valberioRecoverButton.Click += new System.EventHandler(this.valberioRecoverButton_Click);
			// 
			// valberioApplyButton
			// 
			resources.ApplyResources(this.valberioApplyButton, "valberioApplyButton");
			this.valberioApplyButton.Name = "valberioApplyButton";
			this.valberioApplyButton.UseVisualStyleBackColor = true;
			this.valberioApplyButton.Click += new System.EventHandler(this.valberioApplyButton_Click);
			// 
			// AMBListView_Main
			// 
			this.AMBListView_Main.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.AMBListView_Main.AllowDrop = true;
			this.AMBListView_Main.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.AMBListView_Main, "AMBListView_Main");
			this.AMBListView_Main.FullRowSelect = true;
			this.AMBListView_Main.GridLines = true;
			this.AMBListView_Main.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.AMBListView_Main.LineAfter = -1;
			this.AMBListView_Main.LineBefore = -1;
			this.AMBListView_Main.MultiSelect = false;
			this.AMBListView_Main.Name = "AMBListView_Main";
			this.AMBListView_Main.SmallImageList = this.ImageList;
			this.AMBListView_Main.UseCompatibleStateImageBehavior = false;
			this.AMBListView_Main.View = System.Windows.Forms.View.Details;
			this.AMBListView_Main.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.AMBListView_Main_ItemChecked);
			this.AMBListView_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AMBListView_Main_MouseUp);
			this.AMBListView_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AMBListView_Main_MouseMove);
			this.AMBListView_Main.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.AMBListView_Main_ItemSelectionChanged);
			this.AMBListView_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AMBListView_Main_MouseDown);
			this.AMBListView_Main.MouseCaptureChanged += new System.EventHandler(this.AMBListView_Main_MouseCaptureChanged);
			// 
			// ImageList
			// 
			this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.ImageList, "ImageList");
			this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Setting
			// 
			this.Setting.Controls.Add(this.label7);
			this.Setting.Controls.Add(this.label6);
			this.Setting.Controls.Add(this.label5);
			this.Setting.Controls.Add(this.label4);
			this.Setting.Controls.Add(this.btnReset);
			this.Setting.Controls.Add(this.btnSave);
			this.Setting.Controls.Add(this.MainForm_Title);
			this.Setting.Controls.Add(this.ListView_Main);
			resources.ApplyResources(this.Setting, "Setting");
			this.Setting.Name = "Setting";
			this.Setting.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.label7, "label7");
			this.label7.MinimumSize = new System.Drawing.Size(90, 20);
			this.label7.Name = "label7";
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.label6, "label6");
			this.label6.MinimumSize = new System.Drawing.Size(101, 20);
			this.label6.Name = "label6";
			// 
			// label5
			// 
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.label5, "label5");
			this.label5.MinimumSize = new System.Drawing.Size(202, 20);
			this.label5.Name = "label5";
			// 
			// label4
			// 
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.label4, "label4");
			this.label4.MinimumSize = new System.Drawing.Size(47, 20);
			this.label4.Name = "label4";
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.btnReset.Name = "btnReset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// MainForm_Title
			// 
			resources.ApplyResources(this.MainForm_Title, "MainForm_Title");
			this.MainForm_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
			this.MainForm_Title.MaximumSize = new System.Drawing.Size(0, 12);
			this.MainForm_Title.MinimumSize = new System.Drawing.Size(0, 23);
			this.MainForm_Title.Name = "MainForm_Title";
			// 
			// ListView_Main
			// 
			this.ListView_Main.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.ListView_Main.AllowDrop = true;
			this.ListView_Main.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.ListView_Main, "ListView_Main");
			this.ListView_Main.FullRowSelect = true;
			this.ListView_Main.GridLines = true;
			this.ListView_Main.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ListView_Main.LineAfter = -1;
			this.ListView_Main.LineBefore = -1;
			this.ListView_Main.MultiSelect = false;
			this.ListView_Main.Name = "ListView_Main";
			this.ListView_Main.SmallImageList = this.ImageList;
			this.ListView_Main.UseCompatibleStateImageBehavior = false;
			this.ListView_Main.View = System.Windows.Forms.View.Details;
			this.ListView_Main.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ListView_Main_ItemChecked);
			this.ListView_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListView_Main_MouseUp);
			this.ListView_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListView_Main_MouseMove);
			this.ListView_Main.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListView_Main_ItemSelectionChanged);
			this.ListView_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListView_Main_MouseDown);
			this.ListView_Main.MouseCaptureChanged += new System.EventHandler(this.ListView_Main_MouseCaptureChanged);
			// 
			// Skey
			// 
			this.Skey.Controls.Add(this.groupBox3);
			this.Skey.Controls.Add(this.groupBox2);
			this.Skey.Controls.Add(this.groupBox1);
			this.Skey.Controls.Add(this.lbSKeyTitle);
			this.Skey.Controls.Add(this.tbComment);
			this.Skey.Controls.Add(this.pbSkeyIcon);
			this.Skey.Controls.Add(this.tbSettingName);
			this.Skey.Controls.Add(this.btnResetSKey);
			this.Skey.Controls.Add(this.btnOK);
			resources.ApplyResources(this.Skey, "Skey");
			this.Skey.Name = "Skey";
			this.Skey.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.tbOptionStart);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tbOptionStart
			// 
			resources.ApplyResources(this.tbOptionStart, "tbOptionStart");
			this.tbOptionStart.Name = "tbOptionStart";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.btnBrowse);
			this.groupBox2.Controls.Add(this.tbWorkPath);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// tbWorkPath
			// 
			resources.ApplyResources(this.tbWorkPath, "tbWorkPath");
			this.tbWorkPath.Name = "tbWorkPath";
			this.tbWorkPath.ReadOnly = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbExePath);
			this.groupBox1.Controls.Add(this.btnSelectExe);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tbExePath
			// 
			resources.ApplyResources(this.tbExePath, "tbExePath");
			this.tbExePath.Name = "tbExePath";
			this.tbExePath.ReadOnly = true;
			// 
			// btnSelectExe
			// 
			resources.ApplyResources(this.btnSelectExe, "btnSelectExe");
			this.btnSelectExe.Name = "btnSelectExe";
			this.btnSelectExe.UseVisualStyleBackColor = true;
			this.btnSelectExe.Click += new System.EventHandler(this.btnSelectExe_Click);
			// 
			// lbSKeyTitle
			// 
			resources.ApplyResources(this.lbSKeyTitle, "lbSKeyTitle");
			this.lbSKeyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
			this.lbSKeyTitle.Name = "lbSKeyTitle";
			// 
			// tbComment
			// 
			resources.ApplyResources(this.tbComment, "tbComment");
			this.tbComment.Name = "tbComment";
			// 
			// pbSkeyIcon
			// 
			this.pbSkeyIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.pbSkeyIcon, "pbSkeyIcon");
			this.pbSkeyIcon.Name = "pbSkeyIcon";
			this.pbSkeyIcon.TabStop = false;
			// 
			// tbSettingName
			// 
			resources.ApplyResources(this.tbSettingName, "tbSettingName");
			this.tbSettingName.Name = "tbSettingName";
			// 
			// btnResetSKey
			// 
			resources.ApplyResources(this.btnResetSKey, "btnResetSKey");
			this.btnResetSKey.Name = "btnResetSKey";
			this.btnResetSKey.UseVisualStyleBackColor = true;
			this.btnResetSKey.Click += new System.EventHandler(this.btnResetSKey_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// Sound
			// 
			this.Sound.Controls.Add(this.groupBox6);
			this.Sound.Controls.Add(this.groupBox4);
			resources.ApplyResources(this.Sound, "Sound");
			this.Sound.Name = "Sound";
			this.Sound.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.copyrightLabel);
			this.groupBox6.Controls.Add(this.versionLabel);
			this.groupBox6.Controls.Add(this.appNameLabel);
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// copyrightLabel
			// 
			resources.ApplyResources(this.copyrightLabel, "copyrightLabel");
			this.copyrightLabel.Name = "copyrightLabel";
			// 
			// versionLabel
			// 
			resources.ApplyResources(this.versionLabel, "versionLabel");
			this.versionLabel.Name = "versionLabel";
			// 
			// appNameLabel
			// 
			resources.ApplyResources(this.appNameLabel, "appNameLabel");
			this.appNameLabel.Name = "appNameLabel";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.checkBox1);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
			// 
			// DefaultIconList
			// 
			this.DefaultIconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DefaultIconList.ImageStream")));
			this.DefaultIconList.TransparentColor = System.Drawing.Color.Transparent;
			this.DefaultIconList.Images.SetKeyName(0, "user_setting.png");
			this.DefaultIconList.Images.SetKeyName(1, "digital_tv_normal.png");
			this.DefaultIconList.Images.SetKeyName(2, "analog_tv_normal.png");
			this.DefaultIconList.Images.SetKeyName(3, "gunsou_normal.png");
			this.DefaultIconList.Images.SetKeyName(4, "browser_normal.png");
			this.DefaultIconList.Images.SetKeyName(5, "life_flow_normal.png");
			this.DefaultIconList.Images.SetKeyName(6, "vaio_media_normal.png");
			this.DefaultIconList.Images.SetKeyName(7, "user_setting.png");
			this.DefaultIconList.Images.SetKeyName(8, "kurohyou_normal.png");
			this.DefaultIconList.Images.SetKeyName(9, "windvdbd_setting.png");
			this.DefaultIconList.Images.SetKeyName(10, "windvd_setting.png");
			// 
			// btnCommonOK
			// 
			resources.ApplyResources(this.btnCommonOK, "btnCommonOK");
			this.btnCommonOK.Name = "btnCommonOK";
			this.btnCommonOK.UseVisualStyleBackColor = true;
			this.btnCommonOK.Click += new System.EventHandler(this.btnCommonOK_Click);
			// 
			// btnCommonCancel
			// 
			resources.ApplyResources(this.btnCommonCancel, "btnCommonCancel");
			this.btnCommonCancel.Name = "btnCommonCancel";
			this.btnCommonCancel.UseVisualStyleBackColor = true;
			this.btnCommonCancel.Click += new System.EventHandler(this.BtnCommonCancel_Click);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label8.MaximumSize = new System.Drawing.Size(12, 2);
			this.label8.MinimumSize = new System.Drawing.Size(12, 2);
			this.label8.Name = "label8";
			// 
			// VALBERIOImageList
			// 
			this.VALBERIOImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("VALBERIOImageList.ImageStream")));
			this.VALBERIOImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.VALBERIOImageList.Images.SetKeyName(0, "user_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(1, "MediaCenter_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(2, "StationTV_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(3, "windvd_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(4, "musicbox_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(5, "VCCU_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(6, "Skype_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(7, "user_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(8, "Seg_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(9, "LinkError.png");
			this.VALBERIOImageList.Images.SetKeyName(10, "Messenger_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(11, "AOL_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(12, "windvdbd_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(13, "wmp_setting.png");
			this.VALBERIOImageList.Images.SetKeyName(14, "kurohyou_normal.png");
			this.VALBERIOImageList.Images.SetKeyName(15, "browser_normal.png");
			this.VALBERIOImageList.Images.SetKeyName(16, "photo_setting.png");
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label8);
			this.Controls.Add(this.btnCommonCancel);
			this.Controls.Add(this.btnCommonOK);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.tabControl.ResumeLayout(false);
			this.AMBTab.ResumeLayout(false);
			this.AMBTab.PerformLayout();
			this.Setting.ResumeLayout(false);
			this.Setting.PerformLayout();
			this.Skey.ResumeLayout(false);
			this.Skey.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbSkeyIcon)).EndInit();
			this.Sound.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        /// <summary>
        ///  アプリケーションのエントリポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Application.Run blocks until the form closes; the STAThread attribute is needed
            // because WinForms dialogs and the common file dialogs require a single-threaded
            // apartment.
            Application.Run(new MainForm());
        }

        /// <summary>
        ///  メイン画面コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Must run first, because later steps in this constructor write to checkBox1, which
            // only exists after InitializeComponent.
            InitializeComponent();

            //アイコンパスを獲得
            for (int i = 0; i < m_strIconPath_Up.Length; i++)
            {
                // The relative paths become absolute under the program folder, with the
                // backslashes swapped for the platform separator; index 0 is the disabled image, 1
                // normal, 2 hover and 3 pressed, as the button handlers use them.
                m_strIconPath_Up[i] = (Application.StartupPath + m_strIconPath_Up[i]).Replace('\\', Path.DirectorySeparatorChar);
                // Both arrays hold four entries, so one loop over the up array also covers the
                // down array.
                m_strIconPath_Down[i] = (Application.StartupPath + m_strIconPath_Down[i]).Replace('\\', Path.DirectorySeparatorChar);
            }

            //アプリケーションリストを取得
            m_cregeditry.GetAppsInfolist(ref m_vRegistryInfoList);

            //AMLアプリケーションリストを取得
            m_VALBERIOCregeditry.GetAppsInfoList(ref m_vVALBERIORegistryInfoList);

            //「音量調整」状態を取得
            if (m_cregeditry.CheckVRLShow() == 1)
            {
                // The VRL store is read first; if the VALBERIO list is also shown, its value below
                // overwrites this one.
                m_bVolSet = m_cregeditry.GetVolState();
            }
            // When both lists are shown, the volume flag comes from the VALBERIO store because it
            // is read last.
            if (m_VALBERIOCregeditry.CheckVALBERIOShow() == 1)
            {
                // m_bVolSet is the single volume state for the whole dialog; both stores are
                // written from it on save.
                m_bVolSet = m_VALBERIOCregeditry.GetVolState();
            }

            //「音量調整」CheckBox表現が変わる
            if (m_bVolSet)
            {
                // The check box only mirrors m_bVolSet here; afterwards checkBox1_Click keeps the
                // flag in step with the box.
                checkBox1.Checked = true;
            }
            else
            {
                // A false flag, including the case where neither list is shown and no store was
                // read, leaves the box unticked.
                checkBox1.Checked = false;
            }

            //リストが空かどうか判定
            if (m_vRegistryInfoList.Count == 0)
            {
                // While this flag is true, nearly every VRL list handler returns at once, so none
                // of them index into an empty list view.
                m_bAppListIsNull = true;
            }
            if (m_vVALBERIORegistryInfoList.Count == 0)
            {
                // Same guard for the launcher list; valberioRecoverButton_Click is the only place
                // shown that sets it again later.
                m_bVALBERIOAppListIsNull = true;
            }

            //Skey.iniファイルを取得できるかどうか判定
            bool bOk = false;
            // Chooses between the stored shortcut entry and the reset one; either way
            // m_strSKeyStruct is filled before InitSkeySettingUI reads it in MainForm_Load.
            bOk = m_SkeyRegistry.CheckHcuSkey();
            if (bOk)
            {
                // GetApp fills the struct through ref with the stored values.
                m_SkeyRegistry.GetApp(ref m_strSKeyStruct);
            }
            else
            {
                // With no stored entry, resetApp fills the struct instead, so the Skey fields
                // still have something to show.
                m_SkeyRegistry.resetApp(ref m_strSKeyStruct);
            }
            
        }

		/// <summary>
		///  VRLリストヘッダー設定
		/// </summary>
		private void InitListViewHeader()
		{
			// Six columns are added in a fixed order: 0 icon, 1 name, 2 edit, 3 up, 4 down, 5
			// spacer; the column numbers passed to AddEmbeddedControl in InitListView rely on this
			// order.
			System.Windows.Forms.ColumnHeader aRow;
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "";
			// 55 pixels leaves room for the 32 by 32 PictureBox placed in column 0.
			aRow.Width = 55;
			ListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "設定名前";
			// The name column is 201 wide; GetNameString trims launcher names to 195 pixels so
			// that they fit a column of this width.
			aRow.Width = 201;
			ListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "編集";
			aRow.Width = 100;
			ListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "上へ";
			aRow.Width = 36;
			ListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "下へ";
			aRow.Width = 36;
			ListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "";
			aRow.Width = 16;
			// A narrow trailing column with no content, so the down buttons in column 4 are not
			// flush with the right edge.
			ListView_Main.Columns.Add(aRow);

			// The list is not a tab stop; keyboard focus is set only in code through SetItemFocus.
			ListView_Main.TabStop = false;
		}

		/// <summary>
		///  VRLリスト初期化
		/// </summary>
		private void InitListView()
		{
			// iCount is the row number, equal to both the data list index and the list view index,
			// because rows are added in list order.
			int iCount = 0;
			ListViewItem aItem;
			foreach (StructAppInfo objTemp in m_vRegistryInfoList)
			{
				// A fresh item per entry; CreateListViewItem sets its image, its name sub-item and
				// a default tick.
				aItem = new ListViewItem();
				//リストビューアイテム初期化
				CreateListViewItem(aItem, objTemp);

                //ユーザー選択アプリケーションが存在をチェック
				if (objTemp.iAppFrom == 2)
				{
                    //チェックボックスを表示するかどうか
					if (objTemp.iHideFlag == 0)
					{
						// For iAppFrom 1 or 2 the tick follows iHideFlag, 0 ticked and any other
						// value unticked; entries with any other iAppFrom keep the tick
						// CreateListViewItem set.
						aItem.Checked = true;
					}
					else
					{
						aItem.Checked = false;
					}
				}
				else if (objTemp.iAppFrom == 1)
				{
                    //チェックボックスを表示するかどうか
					if (objTemp.iHideFlag == 0)
					{
						aItem.Checked = true;
					}
					else
					{
						aItem.Checked = false;
					}
					// Only an entry with iAppFrom 1 marks the user-defined entry as present, which
					// later decides whether btnAdd_Click edits an entry or adds one.
					m_bExistUserDefApp = true;
				}
				// The item is added before its embedded controls, so row iCount exists when the
				// controls are attached to it.
				ListView_Main.Items.Add(aItem);

				//ユーザー選択アプリケーションリストの編集ボタン作成
				if (objTemp.iAppFrom == 1)
				{
					// Only the user-defined entry gets an edit button; built-in entries can only
					// be ticked or moved.
					System.Windows.Forms.Button btnEdit = new System.Windows.Forms.Button();
					btnEdit.Text = "編集";
					btnEdit.Width = 64;
					btnEdit.Height = 24;
					btnEdit.TabStop = false;
					btnEdit.BackColor = System.Drawing.SystemColors.Control;
					btnEdit.Font = this.Font;
					// Every edit button shares one handler, which looks up the user-defined entry
					// itself rather than using the sender.
					btnEdit.Click += new System.EventHandler(this.btnAdd_Click);
					// Column 2, row iCount; iUserDefinePicRow records this row so btnAdd_Click can
					// find the entry's icon later.
					ListView_Main.AddEmbeddedControl(btnEdit, 2, iCount);	
					//ユーザー選択アプリケーション画像の位置を獲得
					iUserDefinePicRow = iCount;
				}

                //上移動ボタンを生成
                Button btnUp = new System.Windows.Forms.Button();
                // The arrow buttons take no keyboard focus, so the list selection does not move to
                // them.
                btnUp.TabStop = false;
                
                //ボタンイメージを設定
                btnUp.Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);

                //ボタン持ち色を設定
                btnUp.BackColor = System.Drawing.SystemColors.Control;
                btnUp.Width = 24;
                btnUp.Height = 24;
                btnUp.Font = this.Font;

                //上移動ボタンはマウスが上がる時の処理を加える
                btnUp.MouseEnter += new System.EventHandler(this.btnUp_MouseEnter);

                //上移動ボタンはマウスが離れる時の処理を加える
                btnUp.MouseLeave += new System.EventHandler(this.btnUp_MouseLeave);

                //上移動ボタンはマウスが押される時の処理を加える
                btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);

                //上移動ボタンはマウス放される時の処理を加える
                btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseUp);

                //上移動ボタンはクリックされる時の処理を加える
                btnUp.Click += new System.EventHandler(this.btnUp_Click);

                //先頭行の場合は上移動ボタンを無効にする
                if (iCount == 0)
				{
					// Row 0 cannot move up, so its button shows the disabled image and is switched
					// off; the move handlers switch it back on when another row takes the top
					// place.
					btnUp.Image = System.Drawing.Image.FromFile(m_strIconPath_Up[0]);
					btnUp.Enabled = false;
				}
				// Column 3 holds every up button; the move and drop handlers find them by Column
				// == 3.
				ListView_Main.AddEmbeddedControl(btnUp, 3, iCount);

                //下移動ボタンを生成
                Button btnDown = new System.Windows.Forms.Button();
				btnDown.TabStop = false;
				btnDown.Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
				btnDown.BackColor = System.Drawing.SystemColors.Control;
				btnDown.Width = 24;
				btnDown.Height = 24;
				btnDown.Font = this.Font;

                //下移動ボタンはマウスが上がる時の処理を加える
                btnDown.MouseEnter += new System.EventHandler(this.btnDown_MouseEnter);

                //下移動ボタンはマウスが離れる時の処理を加える
                btnDown.MouseLeave += new System.EventHandler(this.btnDown_MouseLeave);

                //下移動ボタンはマウスが押される時の処理を加える
                btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);

                //下移動ボタンはマウス放される時の処理を加える
                btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);

                //下移動ボタンはクリックされる時の処理を加える
                btnDown.Click += new System.EventHandler(this.btnDown_Click);

                //最終行の場合は下移動ボタンを無効にする
                if (iCount == m_vRegistryInfoList.Count - 1)
				{
					// The last row cannot move down; with a single entry both arrows of that row
					// end up disabled.
					btnDown.Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
					btnDown.Enabled = false;
				}

				// Column 4 holds every down button, found later by Column == 4.
				ListView_Main.AddEmbeddedControl(btnDown, 4, iCount);

                //アイコンを生成
                System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
				// 32 by 32 matches the width left by the 55 pixel icon column.
				pictureBox.Width = 32;
				pictureBox.Height = 32;
				// Icon choice: flag 0 uses built-in image iIconNo, flag 1 with no stored icon uses
				// built-in image 7, anything else uses the entry's own smallIcon.
				if (objTemp.iIconFlag == 0)
				{
					// iIconNo is used directly as an index into DefaultIconList, whose keyed
					// images run from 0 to 10; an index outside its image count throws.
					pictureBox.Image = DefaultIconList.Images[objTemp.iIconNo];
				}
				else if (objTemp.iIconFlag == 1 && objTemp.smallIcon == null)
				{
					// Image 7 is the fallback icon for an entry that should have its own icon but
					// has none.
					pictureBox.Image = DefaultIconList.Images[7];
				}
				else
				{
					// m_imageUserDefine holds only the last custom icon seen, since each such row
					// overwrites it.
					m_imageUserDefine = objTemp.smallIcon;
					pictureBox.Image = m_imageUserDefine;
				}
				// Column 0 is the icon column; btnAdd_Click finds this PictureBox again by column
				// 0 and iUserDefinePicRow.
				ListView_Main.AddEmbeddedControl(pictureBox, 0, iCount);
				// Advanced at the end of the body, so every control of one entry shares the same
				// row number.
				iCount++;
			}
		}

		/// <summary>
		///  AMLリストヘッダー設定
		/// </summary>
		private void InitAMBListViewHeader()
		{
			// Same six columns and widths as InitListViewHeader, so the launcher rows use the same
			// column numbers 0, 2, 3 and 4 for their embedded controls.
			System.Windows.Forms.ColumnHeader aRow;
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "";
			aRow.Width = 55;
			AMBListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "設定名前";
			aRow.Width = 201;
			AMBListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "編集";
			aRow.Width = 100;
			AMBListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "上へ";
			aRow.Width = 36;
			AMBListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "下へ";
			aRow.Width = 36;
			AMBListView_Main.Columns.Add(aRow);
			aRow = new System.Windows.Forms.ColumnHeader();
			aRow.Text = "";
			aRow.Width = 16;
			AMBListView_Main.Columns.Add(aRow);

			// As for the VRL list, focus reaches this list only through SetVALBERIOItemFocus.
			AMBListView_Main.TabStop = false;
		}

		/// <summary>
		///  AMLリスト初期化
		/// </summary>
		private void InitAMBListView()
		{
			// Row number shared by the data list and the launcher list view, as in InitListView.
			int iCount = 0;
			ListViewItem aItem;
			foreach (StructAppInfo objTemp in m_vVALBERIORegistryInfoList)
			{
				// CreateAMBListViewItem fills the image index and a truncated name; the tick is
				// then forced on for every launcher row whatever its iHideFlag.
				aItem = new ListViewItem();
				//リモコンランチャー初期化
				CreateAMBListViewItem(aItem, objTemp);
				
				//リストチェックボックスを表示
				aItem.Checked = true;
				// Added before its embedded controls so row iCount exists for AddEmbeddedControl.
				AMBListView_Main.Items.Add(aItem);

				//編集ボタン作成
				Button btnEdit = new System.Windows.Forms.Button();
				// Unlike the VRL list, every launcher row gets an edit button, with its caption
				// taken from the string provider.
				btnEdit.Text = m_stringProvider.MainForm_BtnEdit;
				// The width is stored as text in the string provider; Convert.ToInt32 throws
				// FormatException if that text is not a whole number.
				btnEdit.Width = Convert.ToInt32(m_stringProvider.MainForm_b3_Width);
				btnEdit.Height = 24;
				btnEdit.TabStop = false;
				btnEdit.BackColor = System.Drawing.SystemColors.Control;
				// The font size is also read as text and converted, so a non-numeric value throws
				// here while the list is built.
				btnEdit.Font = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.ListViewButtonEdit_FontSize));
				// All launcher edit buttons share btnVALBERIOAdd_Click, which finds the row from
				// the sender through ButtonClickedIndex.
				btnEdit.Click += new System.EventHandler(this.btnVALBERIOAdd_Click);
				AMBListView_Main.AddEmbeddedControl(btnEdit, 2, iCount);
				
				//上移動ボタン生成
				Button btnUp = new System.Windows.Forms.Button();
				// The up button uses the same image handlers as the VRL list but its own click
				// handler, upButton_Click.
				btnUp.TabStop = false;
				btnUp.Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
				btnUp.BackColor = System.Drawing.SystemColors.Control;
				btnUp.Width = 24;
				btnUp.Height = 24;
				btnUp.Font = this.Font;
                //上移動ボタンはマウスが上がる時の処理を加える
                btnUp.MouseEnter += new System.EventHandler(this.btnUp_MouseEnter);

                //上移動ボタンはマウスが離れる時の処理を加える
                btnUp.MouseLeave += new System.EventHandler(this.btnUp_MouseLeave);

                //上移動ボタンはマウスが押される時の処理を加える
                btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);

                //上移動ボタンはマウス放される時の処理を加える
                btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseUp);

                //上移動ボタンはクリックされる時の処理を加える
                btnUp.Click += new System.EventHandler(this.upButton_Click);
				// The top row starts with a disabled up button, as in the VRL list.
				if (iCount == 0)
				{
					btnUp.Image = System.Drawing.Image.FromFile(m_strIconPath_Up[0]);
					btnUp.Enabled = false;
				}
				// Column 3 again holds the up buttons, so the launcher move code can search by
				// column.
				AMBListView_Main.AddEmbeddedControl(btnUp, 3, iCount);

                //下移動ボタン生成
                Button btnDown = new System.Windows.Forms.Button();
				btnDown.TabStop = false;
				btnDown.Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
				btnDown.BackColor = System.Drawing.SystemColors.Control;
				btnDown.Width = 24;
				btnDown.Height = 24;
				btnDown.Font = this.Font;

                //下移動ボタンはマウスが上がる時の処理を加える
                btnDown.MouseEnter += new System.EventHandler(this.btnDown_MouseEnter);

                //下移動ボタンはマウスが離れる時の処理を加える
                btnDown.MouseLeave += new System.EventHandler(this.btnDown_MouseLeave);

                //下移動ボタンはマウスが押される時の処理を加える
                btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);

                //下移動ボタンはマウス放される時の処理を加える
                btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);

                //下移動ボタンはクリックされる時の処理を加える
                btnDown.Click += new System.EventHandler(this.downButton_Click);
				// The last row starts with a disabled down button; one entry leaves both disabled.
				if (iCount == m_vVALBERIORegistryInfoList.Count - 1)
				{
					btnDown.Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
					btnDown.Enabled = false;
				}
				// Column 4 holds the launcher down buttons.
				AMBListView_Main.AddEmbeddedControl(btnDown, 4, iCount);

                //アプリケーションアイコン
                System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
				pictureBox.Width = 32;
				pictureBox.Height = 32;
				// Same three-way icon choice as InitListView, but indexing VALBERIOImageList.
				if (objTemp.iIconFlag == 0)
				{
					// VALBERIOImageList holds 17 images, so iIconNo must be 0 to 16 here.
					pictureBox.Image = VALBERIOImageList.Images[objTemp.iIconNo];
				}
				else if (objTemp.iIconFlag == 1 && objTemp.smallIcon == null)
				{
					// Image 7 of VALBERIOImageList is the fallback when a custom icon is expected
					// but missing.
					pictureBox.Image = VALBERIOImageList.Images[7];
				}
				else
				{
					// Shares m_imageUserDefine with the VRL list; the last custom icon built by
					// either list stays in the field.
					m_imageUserDefine = objTemp.smallIcon;
					pictureBox.Image = m_imageUserDefine;
				}
				// Column 0 PictureBox; btnVALBERIOAdd_Click later finds it by column 0 and the
				// row's current item index.
				AMBListView_Main.AddEmbeddedControl(pictureBox, 0, iCount);
				// One increment per entry keeps every control of an entry on the same row.
				iCount++;
			}
		}

		/// <summary>
		///  Skey設定画面
		/// </summary>
		private void InitSkeySettingUI()
		{
			// The fields are filled only when a name is present and not blank; a null or
			// whitespace-only name clears them all, icon included.
			if (m_strSKeyStruct.strAppName != null && m_strSKeyStruct.strAppName.Trim().Length != 0)
			{
				// m_cregeditry is created where it is declared and is not reassigned in this
				// class, so this test passes here.
				if (m_cregeditry != null)
				{
					// The icon is extracted from the stored executable path at 46 by 46 pixels,
					// the size of pbSkeyIcon's content.
					pbSkeyIcon.Image = m_cregeditry.getBmpfromICON(m_strSKeyStruct.strAppPath , 46, 46);
				}
				// The text boxes are filled from m_strSKeyStruct, which btnOK_Click and
				// btnCommonOK_Click write back from the same boxes.
				tbExePath.Text = m_strSKeyStruct.strAppPath;
				tbSettingName.Text = m_strSKeyStruct.strAppName;
				tbWorkPath.Text = m_strSKeyStruct.strWorkFolder;
				tbOptionStart.Text = m_strSKeyStruct.strOption;
				tbComment.Text = m_strSKeyStruct.strDescription;
			}
			else
			{
				// Clearing the picture as well keeps an old icon from showing next to empty
				// fields.
				pbSkeyIcon.Image = null;
				tbExePath.Text = "";
				tbSettingName.Text = "";
				tbWorkPath.Text = "";
				tbOptionStart.Text = "";
				tbComment.Text = "";
			}
		}

		/// <summary>
		///  アプリケーションの説明文を取得する
		/// </summary>
		/// <param name="strAppName">アプリケーション名</param>
		/// <returns>アプリケーションの説明文</returns>
		private string GetAppContent(string strAppName)
        {
            //取得した値を格納する
            string strAppContent = "";

            //指定された名前に従って説明文を取得します
            switch (strAppName.Trim())
            {
                // The trimmed name must match a case exactly; any other name returns the empty
                // string, and a null name throws at Trim.
                case "録画番組":
                    strAppContent = "録画したアナログ番組のダイジェスト再生、トピック再生などができます。";
                    break;

                case "オンラインビデオ":
                    strAppContent = "So-netが提供するオンラインビデオサービスです。";
                    break;

                case "デジタルテレビ":
                    strAppContent = "デジタルテレビを見たり、録画して楽しめます。";
                    break;

                case "アナログテレビ":
                    strAppContent = "アナログテレビを見たり、録画して楽しめます。";
                    break;

                case "LifeFLOW":
                    strAppContent = "音楽再生、ニュースチェックなどができるデスクトップツールです。";
                    break;

                case "インターネット":
                    strAppContent = "リモコンでインターネットを楽しめます。";
                    break;

                case "ホームネットワーク":
                    strAppContent = "ネットワークでつながったDLNA対応機器のコンテンツを再生できます。";
                    break;
            }

            //取得した値を返却する
            return strAppContent;
        }

		/// <summary>
		///  アプリケーションリストアイテムを作成する
		/// </summary>
		/// <param name="aLvi">リストビューアイテムオブジェクト</param>
		/// <param name="objTemp">アプリケーション情報オブジェクト</param>
		private void CreateListViewItem(ListViewItem aLvi, StructAppInfo objTemp)
		{
            //アプリケーションのアイコンフラグが0の場合はアプリケーションのインデックスを設定する
            if (objTemp.iIconFlag == 0)
            {
                // Flag 0 reuses the built-in image number, so the row image and the embedded
                // PictureBox refer to the same icon number.
                aLvi.ImageIndex = objTemp.iIconNo;
            }

            //アプリケーションのアイコンフラグが1でアイコンがない場合は既定のインデックスを設定する
            else if (objTemp.iIconFlag == 1 && objTemp.smallIcon == null)
            {
                // 7 is the fallback image number, the same one InitListView uses for a missing
                // custom icon.
                aLvi.ImageIndex = 7;
            }
            else
            {
                //アプリケーションアイコンをアイコンリストに追加します
                DefaultIconList.Images.Add(objTemp.smallIcon);
                // The custom icon is appended and the row points at the new last slot; with 11
                // images already present it lands at index 11, so each call grows the list.
                aLvi.ImageIndex = DefaultIconList.Images.Count - 1;
            }

            //サブ要素を定義する
            ListViewItem.ListViewSubItem subItemName = new ListViewItem.ListViewSubItem();
            // Sub-item 1 is the displayed name; ListView_Main_ItemChecked and btnAdd_Click read
            // and write this same sub-item.
            subItemName.Text = objTemp.strAppDefineName;
            // Sub-items after index 0 are added in order, so this one becomes SubItems[1].
            aLvi.SubItems.Add(subItemName);
            // The default tick; InitListView overrides it for iAppFrom 1 and 2.
            aLvi.Checked = true;
        }

		/// <summary>
		///  アプリケーションリストアイテムを作成する
		/// </summary>
		/// <param name="aLvi">リストビューアイテムオブジェクト</param>
		/// <param name="objTemp">アプリケーション情報オブジェクト</param>
		private void CreateAMBListViewItem(ListViewItem aLvi, StructAppInfo objTemp)
		{
			//アプリケーションのアイコンフラグが0の場合はアプリケーションのインデックスを設定する
			if (objTemp.iIconFlag == 0)
			{
				// Same image choice as CreateListViewItem, but for the launcher list.
				aLvi.ImageIndex = objTemp.iIconNo;
			}
			//アプリケーションのアイコンフラグが1でアイコンがない場合は既定のインデックスを設定する
			else if (objTemp.iIconFlag == 1 && objTemp.smallIcon == null)
			{
				// Fallback image 7 for a missing custom icon.
				aLvi.ImageIndex = 7;
			}
			else
			{
				//アプリケーションアイコンをアイコンリストに追加します
				VALBERIOImageList.Images.Add(objTemp.smallIcon);
				// The custom icon goes to the end of VALBERIOImageList, and its slot is Count - 1
				// after the append.
				aLvi.ImageIndex = VALBERIOImageList.Images.Count - 1;
			}

			//サブ要素を定義する
			ListViewItem.ListViewSubItem subItemName = new ListViewItem.ListViewSubItem();
			// The launcher name is trimmed to fit 195 pixels, so the sub-item text can differ from
			// strAppDefineName.
			subItemName.Text = GetNameString(objTemp.strAppDefineName);
			aLvi.SubItems.Add(subItemName);
			// Overwritten again to true in InitAMBListView, so every launcher row starts ticked.
			aLvi.Checked = true;
		}

        /// <summary>
        ///  ユーザ選択のアプリケーションリストアイテムを作成する
        /// </summary>
        private void CreateAppListViewItem()
        {
			//ユーザー選択アプリケーションが存在かどうかを格納するフラグを判断
			if (!m_bExistUserDefApp)
			{
				//ユーザ選択アイテムを作成
				ListViewItem aLvi = new ListViewItem();
				//アプリケーションアイコンを既定のアイコンに設定
				aLvi.ImageIndex = 7;
	
				//サブ列アプリケーション名を定義する
				ListViewItem.ListViewSubItem subItemName = new ListViewItem.ListViewSubItem();
				// A placeholder row used when no user-defined entry exists, so the list always
				// offers that slot.
				subItemName.Text = "設定されていません";
				aLvi.SubItems.Add(subItemName);
				
				//説明文を略す
				subItemName = new ListViewItem.ListViewSubItem();
				// A third sub-item with empty text; the two columns shown use only sub-items 0 and
				// 1.
				subItemName.Text = "";
				aLvi.SubItems.Add(subItemName);
				// The row is ticked even though its data entry below is marked hidden with
				// iHideFlag 1.
				aLvi.Checked = true;
				//リストビューへ追加
				ListView_Main.Items.Add(aLvi);
	
				//アプリケーションリストへ追加
				StructAppInfo structAppInfo = new StructAppInfo();
				// strAppId marks the placeholder; iAppFrom 1 below is what btnAdd_Click searches
				// for.
				structAppInfo.strAppId = "UserDefine";
				// iAppFrom 1 makes btnAdd_Click find and edit this entry, rather than add a second
				// one.
				structAppInfo.iAppFrom = 1;
				structAppInfo.strAppDefineName = "設定されていません";
				structAppInfo.iIconNo = 7;
				structAppInfo.strAppPath = "";
				structAppInfo.strAppName = "設定されていません";
				// 1 means hidden, the same meaning ListView_Main_ItemChecked writes.
				structAppInfo.iHideFlag = 1;
				structAppInfo.iIconFlag = 0;
				// Placed after the existing entries; with 3 entries it gets 4, and a save
				// renumbers it anyway.
				structAppInfo.iAppShowOrder = m_vRegistryInfoList.Count + 1;
				m_vRegistryInfoList.Add(structAppInfo);
				// Set last, after both the row and the data entry exist, so the two lists stay the
				// same length.
				m_bExistUserDefApp = true;
			}
		}

		/// <summary>
		///  MainForm_Loadイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			//システム設定のRGB値を取得
			byte R = GetSysRed();
			// Each channel is a byte, so FromArgb below always receives values in its 0 to 255
			// range, with alpha set to 255.
			byte G = GetSysGreen();
			byte B = GetSysBlue();
			// This colour is the background that SetFocusColor and SetVALBERIOFocusColor paint on the
			// selected row, in place of the list's own highlight.
			m_listViewBackColor = System.Drawing.Color.FromArgb(R, G, B);

			// Repainting is held off while columns, rows and embedded controls are added, then
			// done once at EndUpdate.
			AMBListView_Main.BeginUpdate();
			// Columns must exist before rows, since embedded controls are placed by column number.
			this.InitAMBListViewHeader();
			this.InitAMBListView();
			AMBListView_Main.EndUpdate();

			// Built after the launcher list; each list has its own data list and flags, so the
			// order between the two does not matter.
			ListView_Main.BeginUpdate();
			this.InitListViewHeader();
			this.InitListView();
			ListView_Main.EndUpdate();
			//Skey設定画面
			this.InitSkeySettingUI();

			//デフォルトVRLアプリケーションリストを表現
			if (ListView_Main.Items.Count != 0)
			{
				// The index is set before Selected, because selecting raises
				// ListView_Main_ItemSelectionChanged, which first unpaints the row at
				// m_iCurSelItemNo.
				m_iCurSelItemNo = 0;
				m_lviSelectListViewItem = ListView_Main.Items[0];
				// This selection paints row 0 through the selection handler, so the dialog opens
				// with the first row highlighted.
				ListView_Main.Items[0].Selected = true;
			}
			else
			{
				// With no rows there is no current index; the empty flag already blocks the
				// handlers that would use it.
				m_lviSelectListViewItem = null;
				m_iCurSelItemNo = -1;
			}

			//デフォルトAMLアプリケーションリストを表現
			if (AMBListView_Main.Items.Count != 0)
			{
				// As for the VRL list, the index is set before selecting so that the selection
				// handler finds a valid row to unpaint.
				m_iVALBERIOCurSelItemNo = 0;
				m_lviVALBERIOSelectListViewItem = AMBListView_Main.Items[0];
				// With an empty launcher list the index stays -1 and m_bVALBERIOAppListIsNull
				// keeps its handlers from using it.
				AMBListView_Main.Items[0].Selected = true;
			}

			//アプリケーションリストと設定編集画面を生成
			m_newAppForm = new AddAppForm();
			// The edit dialog gets the same registry object this form saves through.
			m_newAppForm.RegistryObj = this.m_cregeditry;

			//AMLアプリケーションリストと設定編集画面を生成
			m_newVALBERIOAppForm = new VALBERIOAddAppForm();
			// The launcher edit dialog shares the launcher registry object in the same way.
			m_newVALBERIOAppForm.RegistryObj = this.m_VALBERIOCregeditry;

			//マウスアクティビティを生成
			m_userActivityHook = new UserActivityHook();

			//拡張クラス上でMouseUpイベントが発生した場合は対応します
			m_userActivityHook.OnMouseActivity += new System.Windows.Forms.MouseEventHandler(this.MainMouseUp);

			//Tabページ表示するかどうか
			CheckTabIsShow();
		}

		/// <summary>
		///  ユーザー選択アプリケーションの「編集」ボタン処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			//前回選択されたアイテムの色を強制にリセット
			ReSetColor();

			// Set in both branches before use; in the add branch it is not needed.
			int iIndex;
			// With a user-defined entry present the edit dialog opens in modify mode; otherwise it
			// opens empty to add one.
			if (m_bExistUserDefApp)
			{
				//既存のユーザー選択アプリケーションを編集する
				m_newAppForm.IsModifyState = true;
				// Starts at -1 and is advanced before the test, so it ends at the index of the
				// first iAppFrom 1 entry; if none matches, it ends at the last index.
				iIndex = -1;
				foreach (StructAppInfo objTemp in m_vRegistryInfoList)
				{
					iIndex++;
					if (objTemp.iAppFrom == 1)
					{
						//アプリケーションリストと設定編集画面に指定した情報を表示
						m_newAppForm.StAppInfo = objTemp;
						// The break keeps iIndex on the matching entry.
						break;
					}
				}
				// Modal; StAppInfo is read back only after the dialog closes.
				m_newAppForm.ShowDialog();

				//ユーザー選択アプリケーションの「保存」ボタンをクリック後アプリケーション情報の戻しと画像
				StructAppInfo newTempStu = m_newAppForm.StAppInfo;
				// The edited entry replaces the old one at the same index, keeping data and rows
				// aligned.
				m_vRegistryInfoList[iIndex] = newTempStu;
				//ユーザー選択アプリケーションの対応するアイテムを取得
				ListViewItem aItem = ListView_Main.Items[iIndex];
				//サブ項目（上から2つのアイテム）を取得
				ListViewItem.ListViewSubItem  subItemName = aItem.SubItems[1];
				//ユーザー選択アプリケーションのアイコンControlを取得
				System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
				// The icon is found by column 0 and the row recorded in InitListView, not by the
				// item's current index.
				foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
				{
					if (aEC.Column == 0 && aEC.Row == iUserDefinePicRow)
					{
						// If no embedded control matches, the new PictureBox made above is used
						// and the change is never shown.
						pictureBox = (System.Windows.Forms.PictureBox)aEC.Control;
						break;
					}
				}
				//ユーザー選択アプリケーションのアイコンをリセットする
				if (newTempStu.iIconFlag == 0 || newTempStu.strAppPath.Trim() == "")
				{
					// An empty executable path also falls back to the built-in image iIconNo,
					// whatever the icon flag.
					pictureBox.Image = DefaultIconList.Images[newTempStu.iIconNo];
				}
				else if (newTempStu.iIconFlag == 1 && newTempStu.smallIcon == null)
				{
					// Flag 1 with no extracted icon shows fallback image 7.
					pictureBox.Image = DefaultIconList.Images[7];
				}
				else
				{
					// The custom icon is kept in m_imageUserDefine as well as shown.
					m_imageUserDefine = newTempStu.smallIcon;
					pictureBox.Image = m_imageUserDefine;
				}
				//ユーザー選択アプリケーションの新た編集が終わりアプリケーション情報
				subItemName.Text = newTempStu.strAppDefineName;
				//表示に必要するア
				aItem.Checked = true;
				//アイテム更新を終わる
				ListView_Main.EndUpdate(); 
				// The edited row becomes the current row, so SetItemFocus below selects and
				// highlights it.
				m_iCurSelItemNo = iIndex;
				// The stored reference is the row itself here, while the selection handler stores
				// a clone.
				m_lviSelectListViewItem = ListView_Main.Items[m_iCurSelItemNo];
			}
			else
			{
				//ユーザー選択アプリケーションが存在しない場合は、新規に追加する
				m_newAppForm.IsModifyState = false;
				// Add mode: the dialog starts empty and its StAppInfo is read after it closes.
				m_newAppForm.ShowDialog();
				StructAppInfo newTempStu = m_newAppForm.StAppInfo;
				// A null result or a null name means the user added nothing, so neither the list
				// nor the view changes.
				if (newTempStu == null || newTempStu.strAppName == null)
				{
					//txtパスアプリケーション名は空である
                    //ユーザーはアプリケーション情報を追加しない場合はあり、列にはユーザ選択アプリケーションを表示しない。
				}
				else
				{
					//新規のアプリケーションを配列に追加
					m_vRegistryInfoList.Add(newTempStu);
					//新規のアプリケーションが配列を作成
					ListViewItem aLvi = new ListViewItem();
					//リストビューアイテムを作成
					CreateListViewItem(aLvi, newTempStu);
					// Only the list item is added; its data entry was appended just above, so both
					// lists grow together.
					ListView_Main.Items.Add(aLvi);
					//ユーザー選択アプリケーションが存在をにもつ
					m_bExistUserDefApp = true;
					//追加したアイテムを選択状態にする
					m_iCurSelItemNo = ListView_Main.Items.Count - 1;
					// The new last row becomes current for SetItemFocus below.
					m_lviSelectListViewItem = ListView_Main.Items[m_iCurSelItemNo];
					// Adding the first entry turns the VRL handlers back on.
					if (m_bAppListIsNull)
					{
						//偽を設定
						m_bAppListIsNull = false;
					}
				}
			}
			//ちょいフォーカスの選択色を設定する
			SetItemFocus();
		}

		/// <summary>
		///  MouseEnterイベント「上移動」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnUp_MouseEnter(object sender, System.EventArgs e)
		{
			(sender as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[2]);
		}

		/// <summary>
		///  MouseLeaveイベント「上移動」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnUp_MouseLeave(object sender, System.EventArgs e)
		{
			(sender as System.Windows.Forms.Button).Image = Image.FromFile(m_strIconPath_Up[1]);
		}

		/// <summary>
		///  btnUp_MouseDownイベント「上移動」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnUp_MouseDown(object sender, System.EventArgs e)
		{
			(sender as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[3]);
		}

		/// <summary>
		///  btnUp_MouseUpイベント「上移動」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnUp_MouseUp(object sender, System.EventArgs e)
		{
			(sender as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[2]);
		}

		/// <summary>
		///  btnDown_MouseEnterイベント「下移動」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnDown_MouseEnter(object sender, System.EventArgs e)
		{
			(sender as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[2]);
		}

		/// <summary>
		///  btnDown_MouseLeaveイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnDown_MouseLeave(object sender, System.EventArgs e)
		{
			(sender as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
		}

		/// <summary>
		///  btnDown_MouseDownイベント「下移動」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnDown_MouseDown(object sender, System.EventArgs e)
		{
			(sender as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[3]);
		}

		/// <summary>
		///  btnDown_MouseUpイベント「下移動」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnDown_MouseUp(object sender, System.EventArgs e)
		{
			(sender as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[2]);
		}

		/// <summary>
		///  「上移動」処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnUp_Click(object sender, System.EventArgs e)
		{
            //現在選択されているアイテム
            ListViewItem selectedListViewItem = m_lviSelectListViewItem;

            //部品をクリックして、操作対象を見つける
            for (int i = 0; i < ListView_Main._embeddedControls.Count; i++)
            {
                //部品リストの追加した部品オブジェクトを取得する
                EmbeddedControl aEmbeddedControl = (EmbeddedControl)ListView_Main._embeddedControls[i];

                //sender がボタンを押すインスタンスリストをチェック
                if (aEmbeddedControl.Control == (Control)sender)
				{
					//ボタンの属するアイテムを操作対象にする
					selectedListViewItem = aEmbeddedControl.Item;

					//選択された項目が移動動作当たる場合は、アイテムをフォーカス
					if (!aEmbeddedControl.Item.Selected)
					{
						// Selecting the clicked row raises ListView_Main_ItemSelectionChanged,
						// which moves m_iCurSelItemNo to that row before the checks below read it.
						ListView_Main.SelectedItems.Clear();
						aEmbeddedControl.Item.Selected = true;
						aEmbeddedControl.Item.Focused = true;
					}
					
					//アプリケーションが一つしかない場合は、ボタンの状態を変更しない
					if (m_vRegistryInfoList.Count <= 1)
					{
						// With one entry nothing can move, so the button states are left as they
						// are.
						break;
					}

					// Row 1 moving up becomes the top row: the first disabled up button, taken to
					// be the old top's, is switched on, and this row's own up button is switched
					// off.
					if (m_iCurSelItemNo == 1)
					{
						foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
						{
							// The first disabled column 3 control found is treated as the current
							// top row's up button.
							if (aEC.Column == 3 && !aEC.Control.Enabled)
							{
								// Only that one button is re-enabled, then the search stops.
								aEC.Control.Enabled = true;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
								break;
							}
						}
						// Disabled without changing its image; the MouseLeave handler later sets
						// the normal image on it.
						aEmbeddedControl.Control.Enabled = false;
					}

					// The last row moving up hands its place to the row above; for 4 entries, row
					// 3 moves to 2 and the old row 2 becomes last.
					if (m_iCurSelItemNo == m_vRegistryInfoList.Count-1)
					{
						foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
						{
							// The row above, soon to be last, loses its down button.
							if (aEC.Item.Index == aEmbeddedControl.Item.Index - 1 && aEC.Column == 4)
							{
								aEC.Control.Enabled = false;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
							}
							// This row, soon no longer last, gets its down button back.
							if (aEC.Row == aEmbeddedControl.Row && aEC.Column == 4)
							{
								aEC.Control.Visible = true;
								aEC.Control.Enabled = true;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
							}
						}
					}
					// Only one embedded control can match the sender, so the scan stops here.
					break;
				}
			}
			
			//リストが空の場合は移動しない
			if (m_bAppListIsNull)
			{
				// Checked after the button loop, so on an empty list the loop runs but nothing
				// moves.
				return;
			}

			StructAppInfo tempStuAppInfo;
			// Without a current row there is nothing to move, and the user is asked to pick one.
			if (m_lviSelectListViewItem != null)
			{
				//先頭以外のアイテムの場合は一つ上へ移動する
                if (m_iCurSelItemNo > 0)
				{
					//アプリケーション情報を移動
					tempStuAppInfo = m_vRegistryInfoList[m_iCurSelItemNo];
					// The data entry is moved first, with the same indices the list view move uses
					// below, so both stay in the same order.
					m_vRegistryInfoList.RemoveAt(m_iCurSelItemNo);
					m_vRegistryInfoList.Insert(m_iCurSelItemNo - 1, tempStuAppInfo);
					//リストビューアイテム移動
					ListView_Main.BeginUpdate();
					//リスト現在のアイテムを削除
					ListView_Main.Items.RemoveAt(m_iCurSelItemNo);
					//削除したアイテムを一つ上の位置に挿入
					ListView_Main.Items.Insert(m_iCurSelItemNo-1, selectedListViewItem);
					// Remove and insert run inside one update so the row does not flicker.
					ListView_Main.EndUpdate();         
					//移動したアイテムの位置を選択インデックスにし、選択色を付け直す
					ReSetColor();
					// Read after the insert; for example, a row at 2 moves to 1 and the current
					// index becomes 1.
					m_iCurSelItemNo = selectedListViewItem.Index;
					// The colour is painted on the new position, since ReSetColor above ran
					// against the index before it was updated.
					SetFocusColor();
				}
			}
            else
			{
				// Shown only when m_lviSelectListViewItem is null.
				MessageBox.Show("アプリケーションを選択してください!", "警告");
			}
		}

		/// <summary>
		///  「下移動」処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnDown_Click(object sender, System.EventArgs e)
		{
            //現在選択されているアイテム
            ListViewItem selectedListViewItem = m_lviSelectListViewItem;

            //部品をクリックして、操作対象を見つける
            for (int i = 0; i < ListView_Main._embeddedControls.Count; i++)
			{
				//部品リストの追加した部品オブジェクトを取得する
				EmbeddedControl aEmbeddedControl = (EmbeddedControl)ListView_Main._embeddedControls[i];

                //sender がボタンを押すインスタンスリストをチェック
                if (aEmbeddedControl.Control == (Control)sender)
				{
					//ボタンの属するアイテムを操作対象にする
					selectedListViewItem = aEmbeddedControl.Item;
					//選択された項目が移動動作当たる場合は、アイテムをフォーカス
					if (!aEmbeddedControl.Item.Selected)
					{
						// As in btnUp_Click, selecting the clicked row first updates
						// m_iCurSelItemNo.
						ListView_Main.SelectedItems.Clear();
						aEmbeddedControl.Item.Selected = true;
						aEmbeddedControl.Item.Focused = true;
					}
					//アプリケーションが一つしかない場合は、ボタンの状態を変更しない
					if (m_vRegistryInfoList.Count <= 1)
					{
						// A single entry cannot move, so nothing changes.
						break;
					}
					// The top row moving down: the row below becomes the top and loses its up
					// button, while this row gets its up button back.
					if (m_iCurSelItemNo == 0)
					{
						foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
						{
							// Matches the row below by item index and column 3.
							if (aEC.Item.Index == aEmbeddedControl.Item.Index + 1 && aEC.Column == 3)
							{
								aEC.Control.Enabled = false;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[0]);
							}
							// Matches this row's own up button by row and column 3.
							if (aEC.Row == aEmbeddedControl.Row && aEC.Column == 3)
							{
								aEC.Control.Visible = true;
								aEC.Control.Enabled = true;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
							}
						}
					}
					// The second-to-last row moving down becomes last; for 5 entries that is row
					// 3, which moves to 4.
					if (m_iCurSelItemNo == m_vRegistryInfoList.Count - 2)
					{
						foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
						{
							// The row below, soon no longer last, gets its down button back.
							if (aEC.Item.Index == aEmbeddedControl.Item.Index + 1 && aEC.Column == 4)
							{
								aEC.Control.Visible = true;
								aEC.Control.Enabled = true;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
							}
							// This row, soon last, loses its down button.
							if (aEC.Row == aEmbeddedControl.Row && aEC.Column == 4)
							{
								aEC.Control.Enabled = false;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
							}
						}
					}
					// Only one control matches the sender, so the scan ends.
					break;
				}
			}

			//リストが空の場合は移動しない
			if (m_bAppListIsNull)
			{
				// An empty list skips the move after the button loop.
				return;
			}
			
			StructAppInfo tempStuAppInfo;
			// No current row means nothing to move.
			if (m_lviSelectListViewItem != null)
			{
				//最終以外のアイテムの場合は一つ下へ移動する
                if (m_iCurSelItemNo < ListView_Main.Items.Count - 1)
				{
					//アプリケーション情報を移動
					tempStuAppInfo = m_vRegistryInfoList[m_iCurSelItemNo];
					// The data entry moves first, to the same target index as the list view row.
					m_vRegistryInfoList.RemoveAt(m_iCurSelItemNo);
					// For example, an entry at 1 is removed and inserted at 2.
					m_vRegistryInfoList.Insert(m_iCurSelItemNo + 1, tempStuAppInfo);
					//リストビューアイテム移動
					ListView_Main.BeginUpdate();
					//リスト現在のアイテムを削除
					ListView_Main.Items.RemoveAt(m_iCurSelItemNo);
					//削除したアイテムを一つ下の位置に挿入
					ListView_Main.Items.Insert(m_iCurSelItemNo + 1, selectedListViewItem);
					// The move happens inside one BeginUpdate and EndUpdate pair.
					ListView_Main.EndUpdate();
					//移動したアイテムの位置を選択インデックスにし、選択色を付け直す
					ReSetColor();
					// The current index follows the row to its new position.
					m_iCurSelItemNo = selectedListViewItem.Index;
					SetFocusColor();
				}
			}
            else
			{
				// Shown only when there is no current row.
				MessageBox.Show("アプリケーションを選択してください!", "警告");
			}
		}

		/// <summary>
		///  「閉じる」ボタン処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Closes without saving anything.
			Close();
		}

		/// <summary>
		///  ItemSelectionChangedのイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void ListView_Main_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bAppListIsNull)
			{
				// An empty list has no row to paint.
				return;
			}

			//項目が選択されていない場合は、すぐ戻る
			System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)sender;
			// The event also fires when a row is deselected; with nothing selected the old
			// highlight is left as it is.
			if (lv.SelectedItems.Count <= 0)
			{
				return;
			}
			// Must run before the index changes, so the old row is unpainted and not the new one.
			ReSetColor();
			// MultiSelect is off, so SelectedItems[0] is the only selected row.
			m_iCurSelItemNo = lv.SelectedItems[0].Index;
			// A clone is stored, so Checked changes made on this reference in
			// ListView_Main_ItemChecked do not reach the row in the list.
			m_lviSelectListViewItem = lv.SelectedItems[0].Clone() as ListViewItem;
			// The new row gets the white text and system colour.
			SetFocusColor();
		}

		/// <summary>
		///  VRLリストのアイテム背景色をリセットする
		/// </summary>
		private void ReSetColor()
		{
			// With the flag false, m_iCurSelItemNo must be a valid row; at -1 the indexer throws.
			if (m_bAppListIsNull)
			{
				return;
			}
            //VRLリストのアイテム文字の色はブラックに設定する
            ListView_Main.Items[m_iCurSelItemNo].ForeColor = System.Drawing.Color.Black;

			//VRLリストのアイテム背景の色はホワイトに設定する
			ListView_Main.Items[m_iCurSelItemNo].BackColor = System.Drawing.Color.White;
		}

		/// <summary>
		///  VRLリストのアイテムに選択色を設定する
		/// </summary>
		private void SetFocusColor()
		{
			// Same precondition as ReSetColor: a valid m_iCurSelItemNo.
			if (m_bAppListIsNull)
			{
				return;
			}
			//VRLリストのアイテム文字の色はホワイトに設定する
			ListView_Main.Items[m_iCurSelItemNo].ForeColor = System.Drawing.Color.White;

			//VRLリストのアイテム背景の色はシステムの選択色に設定する
			ListView_Main.Items[m_iCurSelItemNo].BackColor = m_listViewBackColor;
		}

		/// <summary>
		///  VRLリスト選項現在の選択色を設定する
		/// </summary>
		private void SetItemFocus()
		{
			// Requires a valid m_iCurSelItemNo when the list is not empty.
			if (m_bAppListIsNull)
			{
				return;
			}
			// MultiSelect is off, so clearing first keeps exactly one row selected.
			ListView_Main.SelectedItems.Clear();
			// Setting Selected raises ListView_Main_ItemSelectionChanged, which repaints the row.
			ListView_Main.Items[m_iCurSelItemNo].Selected = true;
			// Focused moves the keyboard focus marker to the same row.
			ListView_Main.Items[m_iCurSelItemNo].Focused = true;
		}

		/// <summary>
		///  MouseCaptureChangedのイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void ListView_Main_MouseCaptureChanged(object sender, System.EventArgs e)
		{
			// An empty list has no row to restore.
			if (m_bAppListIsNull)
			{
				return;
			}

			// The sender is cast but not read; the method works on ListView_Main directly.
			System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)sender;
			// Counts capture changes so that a pair can be told apart from a single one, as the
			// comment below says.
			m_iItemChangeSendNo++;
            //SelectedIndexChangedのイベントは2回送信、実際の状況と一致しない
			if (m_iItemChangeSendNo == 1)
			{
				// One row selected: re-select and repaint it and note that the last press landed
				// on a row.
				if (ListView_Main.SelectedItems.Count == 1)
				{
					//現在の選択色を設定する
					SetItemFocus();
					// Reset to 0 so that the next capture change is counted as a first one again.
					m_iItemChangeSendNo = 0;
					SetFocusColor();
					// Remembered so a later click on blank space restores this row rather than
					// leaving no selection.
					m_bClickBlankFlag = true;
				}
				else
				{
					// Nothing selected after a blank-area click: if the previous press hit a row,
					// that row is selected again.
					if (m_bClickBlankFlag)
					{
						// Re-selecting relies on m_iCurSelItemNo still pointing at the last row.
						SetItemFocus();
						// The counter restarts, as in the branch above.
						m_iItemChangeSendNo = 0;
						SetFocusColor();
					}
				}
			}
			// Two capture changes without a reset in between clear both the counter and the flag;
			// for example, two blank clicks with the flag false reach 2 here.
			if (m_iItemChangeSendNo == 2)
			{
				m_iItemChangeSendNo = 0;
				// With the flag false, the next blank click is no longer restored.
				m_bClickBlankFlag = false;
			}
        }

		/// <summary>
		///  Itemのチェックイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void ListView_Main_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bAppListIsNull)
			{
				// An empty list has no data entries to update.
				return;
			}

			// The sender is cast to read its focused item.
			System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)sender;
			// Stays true when no data entry matches, which re-ticks the row at the end.
			bool isMatch = true;
			// Tick changes are processed only when the list has a focused item; before that the
			// ticks stay as set.
			if (lv.FocusedItem != null)
			{
				//ユーザ選択アプリケーション列を設定する
				string strAppListTitle = e.Item.SubItems[1].Text;
				// The row's sub-item 1 text is compared with each entry's strAppName by exact
				// equality; the first match with iAppFrom 1 or 2 is used.
				string strListTitleTemp;
				// StructAppInfo must be a class, since a field of the foreach variable is assigned
				// and the compiler rejects that for a struct, so this change lands in
				// m_vRegistryInfoList.
				foreach (StructAppInfo item in m_vRegistryInfoList)
				{
					strListTitleTemp = item.strAppName;
					if (item.iAppFrom == 1)
					{
						if (strAppListTitle.Equals(strListTitleTemp))
						{
							// A match means the tick is accepted and stored in iHideFlag.
							isMatch = false;
							//チェック状態に従って表示フラグを設定する
							if (e.Item.Checked)
							{
								//0 は表示することを示す
								item.iHideFlag = 0;
								// Mirrors the tick on the stored selection reference.
								m_lviSelectListViewItem.Checked = true;
                            }
							else
							{
								//1 は非表示にすることを示す
								item.iHideFlag = 1;
								m_lviSelectListViewItem.Checked = false;
                            }
							// The first matching entry wins; later entries with the same name are
							// not touched.
							break;
						}
					}
					else if (item.iAppFrom == 2)
					{
						if (strAppListTitle.Equals(strListTitleTemp))
						{
							// Same handling for iAppFrom 2 entries.
							isMatch = false;
							//チェック状態に従って表示フラグを設定する
							if (e.Item.Checked)
							{
								//0 は表示することを示す
								item.iHideFlag = 0;
								// Mirrors the tick on the stored selection reference.
								m_lviSelectListViewItem.Checked = true;
                            }
							else
							{
								//1 は非表示にすることを示す
								item.iHideFlag = 1;
								m_lviSelectListViewItem.Checked = false;
                            }
							// Stops at the first match.
							break;
						}
					}
				}
				//該当するアプリケーションがない場合はチェックを外さない
				if (isMatch)
				{
					// A row with no matching entry cannot be unticked; setting it again raises
					// this event once more, and that second pass finds it already ticked, so it
					// stops there.
					e.Item.Checked = true;
				}
			}
		}

		/// <summary>
		///  MouseDownイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void ListView_Main_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bAppListIsNull)
			{
				// An empty list has no row to drag.
				return;
			}

			//クリックする必要のある項目が存在するかどうかを判断し
			_itemDnD = ListView_Main.GetItemAt(e.X, e.Y);
			// Cleared on every press, so MainMouseUp does not treat a plain click as a drop.
			m_iLvLastItemBottom = -1;
			// A press on blank space leaves _itemDnD null, and MouseMove then does nothing.
			if (_itemDnD !=null)
			{
				// The index before the drag selects the data entry to move when the drop is
				// finished.
				m_iItemDragBeforeNo = _itemDnD.Index;
			}
		}

		/// <summary>
		///  MouseMoveイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void ListView_Main_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bAppListIsNull)
			{
				// Nothing can be dragged in an empty list.
				return;
			}

			//ドラッグする必要があるアイテム存在しない場合は処理を中止する
			if (_itemDnD == null)
			{
				// Runs only after a press on a row; the drag state lasts until
				// HandleListViewMouseUP clears it.
				return;
			}

			// The hand cursor shows a drag in progress; the finally block in HandleListViewMouseUP
			// puts the default cursor back.
			this.Cursor = Cursors.Hand;

			//リストビューのアイテム数値とリストビュー最後の数値フラグ
			int iWhere = Math.Min(e.Y, ListView_Main.Items[ListView_Main.Items.Count - 1].GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire).Bottom - 1);
			// The raw Y is kept for MainMouseUp, which finishes the drop when the button is
			// released outside the list.
			m_iLvLastItemBottom = e.Y;
			// X 0 with the clamped Y finds a row even when the pointer is past the last row; if
			// the last row ends at 200, a Y of 260 is clamped to 199.
			System.Windows.Forms.ListViewItem itemOver = ListView_Main.GetItemAt(0, iWhere);
			// Above the first row or between rows no item is found and the insert line is left
			// unchanged.
			if (itemOver == null)
			{
				return;
			}
			// The row's full bounds decide which half the pointer is in.
			System.Drawing.Rectangle r = itemOver.GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire);
			// Upper half draws the line before the row, lower half after it; a row from 40 to 60
			// switches at Y 50.
			if (e.Y < r.Top + r.Height / 2)
			{
				// Only one of the two lines is set at a time; -1 means none.
				ListView_Main.LineBefore = itemOver.Index;
				ListView_Main.LineAfter = -1;
			}
			else
			{
				// Lower half: line after this row.
				ListView_Main.LineBefore = -1;
				ListView_Main.LineAfter = itemOver.Index;
			}
			// Invalidate repaints so the insert line moves with the pointer.
			ListView_Main.Invalidate();
		}

		/// <summary>
		///  リストビューのアイテムをドラッグする必要がドロップ操作
		/// </summary>
		/// <param name="mousePosY">ドラッグ終了位置の左上を指す座標のY</param>
		private void HandleListViewMouseUP(int mousePosY)
		{
			// try with finally, so the drag state, cursor and focus are reset even on the early
			// return below.
			try
			{
				// The same clamp as MouseMove, so a drop past the last row targets the last row.
				int iWhere = Math.Min(mousePosY, ListView_Main.Items[ListView_Main.Items.Count - 1].GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire).Bottom - 1);
				System.Windows.Forms.ListViewItem itemOver = ListView_Main.GetItemAt(0, iWhere);
				if (itemOver == null)
				{
					// The finally block still runs on this return.
					return;
				}
				System.Drawing.Rectangle r = itemOver.GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire);
				//ドロップ先アイテムの上半分にドロップしたかどうか
				bool upper;
				// Same half test as MouseMove, so the drop matches the insert line shown.
				if (mousePosY < r.Top + r.Height / 2)
				{
					//上半分の場合は真
					upper = true;
				}
				else
				{
					//偽を設定
					upper = false;
				}
				//ドロップ先がドラッグしたアイテム自身ではない場合
				if (_itemDnD != itemOver)
				{
					//隣のアイテムの境目にドロップした場合は位置が変わらない
					bool nextTopSameItem = (itemOver.Index == _itemDnD.Index - 1 && !upper) ? true : false;
					// Dropping on the lower half of the row above, or the upper half of the row
					// below, gives the same order, so the button states are left alone; the remove
					// and insert below still run.
					bool nextDownSameItem = (itemOver.Index == _itemDnD.Index + 1 &&  upper) ? true : false;
					//アプリケーションが2つ以上あり、位置が変わる場合は移動ボタンの状態を更新する
					if (m_vRegistryInfoList.Count > 1 && (nextDownSameItem == false) && (nextTopSameItem == false))
					{
						//上方向へドラッグした場合
						if (itemOver.Index < _itemDnD.Index)
						{
							//先頭アイテムの上にドロップした場合は上移動ボタンの状態を入れ替える
							if (itemOver.Index == 0 && upper)
							{
								// The button states use the indices from before the move: a drop
								// above row 0 makes the dragged row the top, so the old top's up
								// button is switched on and the dragged one's switched off.
								foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
								{
									// Row 0's up button, about to move down one place.
									if (aEC.Item.Index == 0 && aEC.Column == 3)
									{
										aEC.Control.Visible = true;
										aEC.Control.Enabled = true;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
									}
									// The dragged row's up button, about to become the top row's.
									if (_itemDnD.Index == aEC.Item.Index && aEC.Column == 3)
									{
										aEC.Control.Enabled = false;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[0]);
									}
								}
							}
							//最終アイテムをドラッグした場合は下移動ボタンの状態を入れ替える
							if (_itemDnD.Index == m_vRegistryInfoList.Count - 1)
							{
								// Dragging the last row upward makes the row above it the new last
								// row.
								foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
								{
									// The row above the dragged one loses its down button.
									if (_itemDnD.Index - 1 == aEC.Item.Index && aEC.Column == 4)
									{
										//新しく最終になるアイテムの下移動ボタンを無効にする
										aEC.Control.Enabled = false;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
									}
									// The dragged row, leaving the end, gets its down button back.
									if (_itemDnD.Index == aEC.Item.Index && aEC.Column == 4)
									{
										//ドラッグしたアイテムの下移動ボタンを有効にする
										aEC.Control.Visible = true;
										aEC.Control.Enabled = true;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
									}
								}
							}
						}
						else
						{
							//最終アイテムの下にドロップした場合は下移動ボタンの状態を入れ替える
							if (itemOver.Index == m_vRegistryInfoList.Count - 1 && !upper)
							{
								// A drop below the last row makes the dragged row the new last
								// row.
								foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
								{
									// The dragged row loses its down button.
									if (_itemDnD.Index == aEC.Item.Index && aEC.Column == 4)
									{
										//ドラッグしたアイテムの下移動ボタンを無効にする
										aEC.Control.Enabled = false;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
									}
									// The old last row gets its down button back.
									if (aEC.Item.Index == itemOver.Index && aEC.Column == 4)
									{
										//元の最終アイテムの下移動ボタンを有効にする
										aEC.Control.Visible = true;
										aEC.Control.Enabled = true;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
									}
								}
							}
							//先頭アイテムをドラッグした場合は上移動ボタンの状態を入れ替える
							if (_itemDnD.Index == 0)
							{
								// Dragging the top row downward makes row 1 the new top.
								foreach (EmbeddedControl aEC in ListView_Main._embeddedControls)
								{
									// Row 1 loses its up button.
									if (_itemDnD.Index + 1 == aEC.Item.Index && aEC.Column == 3)
									{
										//新しく先頭になるアイテムの上移動ボタンを無効にする
										aEC.Control.Enabled = false;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[0]);
									}
									// The dragged row, no longer on top, gets its up button back.
									if (_itemDnD.Index == aEC.Item.Index && aEC.Column == 3)
									{
										//ドラッグしたアイテムの上移動ボタンを有効にする
										aEC.Control.Visible = true;
										aEC.Control.Enabled = true;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
									}
								}
							}
						}
					}
					//ドロップ先アイテムの上に挿入するかどうか
					if (upper)
					{
						//アイテムを削除して新しい位置に挿入
						ListView_Main.BeginUpdate();
						// Removing first shifts later rows up, so IndexOf is read after the
						// removal.
						ListView_Main.Items.Remove(_itemDnD);
						// Inserting at itemOver's new index places the row just above it; rows A B
						// C D with D dropped on B's upper half give A D B C.
						ListView_Main.Items.Insert(ListView_Main.Items.IndexOf(itemOver), _itemDnD);
						// The reorder is painted once.
						ListView_Main.EndUpdate();
						//アプリケーション情報も同様に並べ替える
						StructAppInfo temp = m_vRegistryInfoList[m_iItemDragBeforeNo];
						m_vRegistryInfoList.RemoveAt(m_iItemDragBeforeNo);
						// itemOver.Index is read after the view move, so Index - 1 is the dragged
						// row's new place; in the example B is at 2, and D goes into the data list
						// at 1, matching the view.
						m_vRegistryInfoList.Insert(itemOver.Index - 1, temp);
						//ドラッグ後の選択インデックスを設定する
						m_iCurSelItemNo = itemOver.Index - 1;
					}
					else
					{
						//アイテムを削除して新しい位置に挿入
						ListView_Main.BeginUpdate();
						// Removal first, as in the upper case.
						ListView_Main.Items.Remove(_itemDnD);
						// One past itemOver places the row just below it; A dropped on C's lower
						// half in A B C D gives B C A D.
						ListView_Main.Items.Insert(ListView_Main.Items.IndexOf(itemOver) + 1, _itemDnD);
						ListView_Main.EndUpdate();
						//アプリケーション情報も同様に並べ替える
						StructAppInfo temp = m_vRegistryInfoList[m_iItemDragBeforeNo];
						m_vRegistryInfoList.RemoveAt(m_iItemDragBeforeNo);
						// C is now at 1, so the entry goes in at 2 after RemoveAt(0), giving B C A
						// D in the data list too.
						m_vRegistryInfoList.Insert(itemOver.Index + 1, temp);
						//ドラッグ後の選択インデックスを設定する
						m_iCurSelItemNo = itemOver.Index + 1;
					}
				}
				//挿入線を消す
				ListView_Main.LineAfter = -1;
				// Both lines cleared so no insert marker stays after the drop.
				ListView_Main.LineBefore = -1;
				// Repaint without the marker.
				ListView_Main.Invalidate();
			}
			finally
			{
				// Clearing the drag item ends the drag, so later MouseMove and MainMouseUp calls
				// do nothing.
				_itemDnD = null;
				// Restores the cursor set in MouseMove.
				this.Cursor = Cursors.Default;
				//フォーカスのアイテムを設定する
				SetItemFocus();
			}
		}

		/// <summary>
		///  MouseUpイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void ListView_Main_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bAppListIsNull)
			{
				// Nothing to drop into an empty list.
				return;
			}
			if (_itemDnD == null)
			{
				// A release without a press on a row is not a drop.
				return;
			}
			// The event Y is already in list coordinates, so it can be used directly.
			HandleListViewMouseUP(e.Y);
		}

		/// <summary>
		/// 拡張クラス上でMouseUpイベントが発生した場合はドロップ処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void MainMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//リストが空でなく、ドラッグ中のアイテムとドラッグ位置が存在する場合
			if (!m_bAppListIsNull && _itemDnD != null && m_iLvLastItemBottom != -1)
			{
				// Runs only while a drag is in progress and MouseMove recorded a Y; that recorded
				// list Y is used rather than the hook's event data.
				HandleListViewMouseUP(m_iLvLastItemBottom);
			}
			else
			{
				// Otherwise the launcher list gets the same chance to finish its drag.
				VALBERIOMouseUp(sender, e);
			}
		}

		/// <summary>
		///  「音量調整」ボタン処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnVol_Click(object sender, System.EventArgs e)
		{
			//音量調整の状態を切り替える
			if (!m_bVolSet)
			{
				// Toggles the shared flag that both volume writes use on save.
				m_bVolSet = true;
			}
			else
			{
				// Back to off.
				m_bVolSet = false;
			}
		}

		/// <summary>
		///  「Setting」ボタン「保存」
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			//リストは空場合はプロンプト保存できない
			if (m_bAppListIsNull)
			{
				// An empty list is not saved; the user must add an entry first.
				MessageBox.Show("新しいアプリケーションを追加して下さい。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Returns before ReSetColor, which needs a valid row.
				return;
			}

			//前回選択されたアイテムの色を強制にリセット
			ReSetColor();

			//表示順をアプリケーションデータに設定する
			for (int i = 1; i <= m_vRegistryInfoList.Count; i++)
			{
				// Show order follows list position, 1-based; 3 entries get 1, 2 and 3.
				m_vRegistryInfoList[i - 1].iAppShowOrder = i;
			}

			//レジストリ保存アプリケーションは、ラベルレジストリ保存され、VolChecked値を設定
			bool bResult = false;
			// The whole list is written in its current order.
			bResult = m_cregeditry.SaveApp(m_vRegistryInfoList);
			if (bResult)
			{
				// Volume is written to both stores only after the list saved, so both hold the
				// same value.
				m_cregeditry.setVolState(m_bVolSet);	
				// The launcher store gets the same value.
				m_VALBERIOCregeditry.setVolState(m_bVolSet);	
			}
			else{
				// On failure neither volume store is written.
				MessageBox.Show("保存が失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			//ちょいフォーカスの選択色を設定する
			SetItemFocus();
			// The row colour cleared at the start is painted again.
			SetFocusColor();
		}

		/// <summary>
		///  「Setting」ボタン「デフォルトに戻る」
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Nothing is reset unless the user confirms with OK.
			DialogResult diaResult = MessageBox.Show("デフォルト設定に戻りますか。", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
			// Cancel leaves both the list and the view as they are.
			if (diaResult == DialogResult.OK)
			{
				//編集画面のユーザアプリケーション情報をクリアする
				m_newAppForm.StAppInfo = new StructAppInfo();

				//アプリケーションコンフィグをリセットする
				m_vRegistryInfoList.Clear();
				// The embedded controls are taken off the view before their tracking list is
				// cleared, so none stay on screen.
				ListView_Main.RemoveEmbeddedControl();
				// Emptied so InitListView can rebuild controls for rows starting at 0.
				ListView_Main._embeddedControls.Clear();
				// Drops the last custom icon reference.
				m_imageUserDefine = null;
				// resetApp refills the now empty list through ref.
				m_cregeditry.resetApp(ref m_vRegistryInfoList);
				// The view is emptied after the data is refilled; InitListView then rebuilds it
				// from row 0.
				ListView_Main.Items.Clear();
				
				//リセット後のアプリケーションリストを表示する
				this.InitListView();
				// The empty flag and current row are updated from the reset result.
				if (m_vRegistryInfoList.Count == 0)
				{
					// Turns the VRL handlers off for an empty result.
					m_bAppListIsNull = true;
					// No current row.
					m_iCurSelItemNo = -1;
					// Cleared, so the move handlers ask for a selection.
					m_lviSelectListViewItem = null;
				}
				else
				{
					// Turns the handlers back on.
					m_bAppListIsNull = false;
					// Set before selecting, for the same reason as in MainForm_Load.
					m_iCurSelItemNo = 0;
					// The row itself, not a clone, until the selection handler replaces it.
					m_lviSelectListViewItem = ListView_Main.Items[0];
					// Raises the selection handler, which paints row 0.
					ListView_Main.Items[0].Selected = true;
				}
				// Set after every confirmed reset, whatever the reset list holds.
				m_bExistUserDefApp = true;
			}
		}
		
		/// <summary>
		///  ページのタブメニュークリック、焦点を適切に設定
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void tabControl1_Click(object sender, System.EventArgs e)
		{
			//先頭タブが選択された場合は選択アイテムのフォーカスを再設定する
			if (tabControl.SelectedIndex == 0) 
			{  
				// SelectedIndex 0 is whichever tab is first after CheckTabIsShow removed tabs;
				// SetItemFocus always acts on the VRL list and returns when it is empty.
				this.SetItemFocus();
			}
		}
		
		/// <summary>
		///  ドライブ文字を取得します
		/// </summary>
		/// <returns>ドライブ文字</returns>
		private string GetSysPath()
		{
			//プログラムがインストールされているパスを取得
            string strTemp = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			
            //:文字を区切り文字として配列を取得
			string[] strArray = strTemp.Split(new char[] { ':' });
			// The part before the first colon is the drive letter; a program folder path on drive
			// C gives "C".
			string strDrive = strArray[0];
			// Adds the colon and separator back, giving the root of that drive.
			strDrive += ":\\";

			// Used as the file dialog's start folder when no executable is set.
			return strDrive;
		}

		/// <summary>
		///  「Skey」ボタン「参照」押下ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnSelectExe_Click(object sender, System.EventArgs e)
		{
            //ファイルダイアログボックス生成
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// Only executables can be picked.
			openFileDialog.Filter = "*.exe|*.exe";
			// FilterIndex is 1-based, so 1 is the only filter.
			openFileDialog.FilterIndex = 1;

			//初期フォルダを設定する
			if (tbExePath.Text == "")
			{
				// With no path yet, the dialog starts at the drive root.
				openFileDialog.InitialDirectory = GetSysPath();
			}
            else
			{
				// Otherwise it starts in the current executable's folder.
				openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(tbExePath.Text); 
			}
			// Cancel leaves all fields unchanged; OK replaces every field below.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				//ユーザーから選択されたファイルのフルパスを取得します
				string strDirPath = openFileDialog.FileName;
				//パスを表示する
                tbExePath.Text = strDirPath;

				//ファイルパスを検索し、最後のファイル名を取得
				string strFileName = Path.GetFileName(strDirPath);

				//フォルダパスを取得
				string strWorkPath = Path.GetDirectoryName(strDirPath);

				//ファイル名「.exe」後拡張子名を除去する
				string strAppName = Path.GetFileNameWithoutExtension(strFileName);

				//表示アプリケーション名を設定した場合、デフォルトは実行ファイル名
				tbSettingName.Text = strAppName;

				//作業フォルダを空に設定
				tbWorkPath.Text = "";

				//実行オプションを空に設定
				tbOptionStart.Text = "";

				//説明文は「を実行」
				tbComment.Text = strAppName + " を 実行。";

				// The icon is taken from the newly chosen executable.
				if (m_cregeditry != null)
				{
					//このアプリケーションのアイコンを取得する
					pbSkeyIcon.Image = m_cregeditry.getBmpfromICON(strDirPath, 46, 46);
				}
			}
		}

		/// <summary>
		///  「Skey」ボタン「作業フォルダ」ボタンを参照し
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			//作業フォルダを選択する
			folderBrowserDialog.SelectedPath = tbWorkPath.Text;
			// Starts from the current working folder, which may be empty.
			folderBrowserDialog.Description = "フォルダを選択してください。";
			// Only OK changes the field; tbWorkPath is read-only, so this dialog is the only way
			// to edit it.
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				// The chosen path replaces the field.
				tbWorkPath.Text = folderBrowserDialog.SelectedPath.ToString();
			}
		}

		/// <summary>
		///  「Skey」ボタン「OK」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//画面の値をショートカットキー情報に設定する
			m_strSKeyStruct.strAppPath = tbExePath.Text;
			// Copies every field into m_strSKeyStruct before writing, so memory and store match.
			m_strSKeyStruct.strAppName = tbSettingName.Text;
			// From the read-only text box, set only by the folder dialog.
			m_strSKeyStruct.strWorkFolder = tbWorkPath.Text;
			// Free text, written as typed.
			m_strSKeyStruct.strOption = tbOptionStart.Text;
			// The description is also written as typed.
			m_strSKeyStruct.strDescription = tbComment.Text;

			//レジストリスキー値書き戻し
			bool isSucceed = false;
			// SetApp reports success as a bool; only failure shows a message.
			isSucceed = m_SkeyRegistry.SetApp(m_strSKeyStruct);

			//保存に失敗した場合はメッセージを表示する
			if (!isSucceed)
			{
				// Nothing is rolled back; m_strSKeyStruct keeps the new values.
				MessageBox.Show("保存が失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		///  「Skey」ボタン「閉じる」ボタン　レジストリキークローズ
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// キークローズ
			m_SkeyRegistry.CloseReg();

			//ウィンドウを閉じる
			Close();
		}

		/// <summary>
		///  「Skey」ボタン「初期値に戻す」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnResetSKey_Click(object sender, System.EventArgs e)
		{
			// Nothing is reset unless the user confirms.
			DialogResult diaResult = MessageBox.Show("デフォルト設定に戻りますか。", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
			if (diaResult == DialogResult.OK)
			{
				//パスアプリケーション名を空に設定す
				pbSkeyIcon.Image = null;
				// Fields are cleared first, so if resetApp fails they stay empty.
				tbExePath.Text = "";
				tbSettingName.Text = "";
				tbWorkPath.Text = "";
				tbOptionStart.Text = "";
				tbComment.Text = "";

				// Only a successful reset fills the fields from the new struct.
				if (m_SkeyRegistry.resetApp(ref m_strSKeyStruct))
				{
					// The icon comes from the reset executable path.
					this.pbSkeyIcon.Image = m_cregeditry.getBmpfromICON(m_strSKeyStruct.strAppPath, 46, 46);
					tbExePath.Text = m_strSKeyStruct.strAppPath;
					tbSettingName.Text = m_strSKeyStruct.strAppName;
					tbWorkPath.Text = m_strSKeyStruct.strWorkFolder;
					tbOptionStart.Text = m_strSKeyStruct.strOption;
					tbComment.Text = m_strSKeyStruct.strDescription;
				}
			}
		}

		/// <summary>
		///  「キャンセル」ボタンをクリック
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void BtnCommonCancel_Click(object sender, System.EventArgs e)
		{
			// キークローズ
			m_SkeyRegistry.CloseReg();

			//ウィンドウを閉じる
			Close();
		}

		/// <summary>
		///  共通「OK」ボタンをクリック
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnCommonOK_Click(object sender, System.EventArgs e)
		{
			//リモコンランチャーの設定を保存する
			bool isVolOk = true;
			// The launcher is saved first when its tab is shown, and the result of its volume
			// write starts isVolOk.
			int isAMLOK = m_VALBERIOCregeditry.CheckVALBERIOShow();
			if (isAMLOK == 1)
			{
				// VALBERIOCommonOKClick shows its own message if the list save fails; only the
				// volume result comes back here.
				isVolOk = VALBERIOCommonOKClick();
			}

			// The VRL list, volume and Skey entry are saved only when the VRL tabs are shown.
			if (m_cregeditry.CheckVRLShow() == 1)
			{
				//リストは空場合はプロンプト保存できない
				if (m_bAppListIsNull)
				{
					// An empty VRL list blocks saving; the launcher has already been saved by
					// then.
					MessageBox.Show("新しいアプリケーションを追加して下さい。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// Returns without closing, so the user can add an entry.
					return;
				}

				//前回選択されたアイテムの色を強制にリセット
				ReSetColor();

				//表示順をアプリケーションデータに設定する
				for (int i = 1; i <= m_vRegistryInfoList.Count; i++)
				{
					// Show order is renumbered 1-based from list position, as in btnSave_Click.
					m_vRegistryInfoList[i - 1].iAppShowOrder = i;
				}
				//レジストリ保存アプリケーションは、ラベルレジストリ保存され、VolChecked値を設定
				bool bResult = false;
				// The list save result does not stop the steps that follow.
				bResult = m_cregeditry.SaveApp(m_vRegistryInfoList);
				if (!bResult)
				{
					// After the message the method continues with the volume and the Skey entry.
					MessageBox.Show("リモコン設定の保存が失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// VRL volume is written only if the launcher volume write succeeded, or if the
				// launcher is not shown.
				if (isVolOk)
				{
					// isVolOk now holds the VRL write result, which decides the final message.
					isVolOk = m_cregeditry.setVolState(m_bVolSet);
					// If the VRL write failed while the launcher is shown, the launcher store is
					// set back to the value read from the VRL store, so both still hold the same
					// value.
					if (!isVolOk && isAMLOK == 1)
					{
						// Uses whatever the VRL store now returns.
						m_VALBERIOCregeditry.setVolState(m_cregeditry.GetVolState());
					}
				}					 
				//ちょいフォーカスの選択色を設定する
				SetItemFocus();
				// Repaints the row cleared by ReSetColor above.
				SetFocusColor();

				//「Setting」画面ショートカットキーのレジストリを設定
				//画面の値をショートカットキー情報に設定する
				m_strSKeyStruct.strAppPath = tbExePath.Text;
				// The shortcut fields are copied from the text boxes, as in btnOK_Click.
				m_strSKeyStruct.strAppName = tbSettingName.Text;
				m_strSKeyStruct.strWorkFolder = tbWorkPath.Text;
				m_strSKeyStruct.strOption = tbOptionStart.Text;
				m_strSKeyStruct.strDescription = tbComment.Text;

				//レジストリスキー値書き戻し
				bool bOk = false;
				// Saved within the same OK; a failure shows its own message.
				bOk = m_SkeyRegistry.SetApp(m_strSKeyStruct);

				//保存に失敗した場合はメッセージを表示する
				if (!bOk)
				{
					// The dialog still closes after this message.
					MessageBox.Show("ショートカットボタン設定の保存が失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				// キークローズ
				m_SkeyRegistry.CloseReg();
			}

			// One volume message covers a failure in either store.
			if (!isVolOk)
			{
				//音量調整の保存失敗メッセージ
				MessageBox.Show(m_stringProvider.MainForm_SoundSaveFailWarningText, m_stringProvider.MainForm_SelectWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Reached on every path except the empty VRL list return.
			this.Close();
		}

		/// <summary>
		///  「Sound」チェックボックスをクリック「音量調整」
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void checkBox1_Click(object sender, System.EventArgs e)
		{
			//チェック状態を音量調整の状態に反映する
			if (this.checkBox1.Checked)
			{
				// The flag follows the box; nothing is written until a save.
				m_bVolSet = true;
			}
			else
			{
				m_bVolSet = false;
			}
		}

		/// <summary>
		///  AMLリストのアイテム背景色をリセットする
		/// </summary>
		private void ReSetVALBERIOColor()
		{
			// With the flag false, m_iVALBERIOCurSelItemNo must be a valid row.
			if (m_bVALBERIOAppListIsNull)
			{
				return;
			}
			//リモコンランチャーのリストのアイテム色はブラックに設定する
			AMBListView_Main.Items[m_iVALBERIOCurSelItemNo].ForeColor = System.Drawing.Color.Black;

			//リモコンランチャーのリストのアイテム背景の色をホワイトに設定する
			AMBListView_Main.Items[m_iVALBERIOCurSelItemNo].BackColor = System.Drawing.Color.White;
		}

		/// <summary>
		///  AMLリストのアイテムに選択色を設定する
		/// </summary>
		private void SetVALBERIOFocusColor()
		{
			// Same precondition: a valid launcher row index.
			if (m_bVALBERIOAppListIsNull)
			{
				return;
			}
			//AMLのリストのアイテム文字の色はホワイトに設定する
			AMBListView_Main.Items[m_iVALBERIOCurSelItemNo].ForeColor = System.Drawing.Color.White;

			//AMLのリストのアイテム背景の色はシステムの選択色に設定する
			AMBListView_Main.Items[m_iVALBERIOCurSelItemNo].BackColor = m_listViewBackColor;
		}

		/// <summary>
		///  AMLリスト選項現在の選択色を設定する
		/// </summary>
		private void SetVALBERIOItemFocus()
		{
			if (m_bVALBERIOAppListIsNull)
			{
				return;
			}
			// The current launcher row is re-selected and focused. This needs a valid
			// m_iVALBERIOCurSelItemNo.
			AMBListView_Main.SelectedItems.Clear();
			// Setting Selected raises AMBListView_Main_ItemSelectionChanged, which repaints the
			// row.
			AMBListView_Main.Items[m_iVALBERIOCurSelItemNo].Selected = true;
			AMBListView_Main.Items[m_iVALBERIOCurSelItemNo].Focused = true;
		}

		/// <summary>
		///  Itemのチェックイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void AMBListView_Main_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bVALBERIOAppListIsNull)
			{
				// An empty launcher list has no entries to update.
				return;
			}

			System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)sender;
			// Stays true when no entry matches, which forces the tick back on.
			bool isMatch = true;
			// Only processed when the launcher list has a focused item.
			if (lv.FocusedItem != null)
			{
				//ユーザ選択アプリケーション列を設定する
				string strAppListTitle = e.Item.SubItems[1].Text;
				string strListTitleTemp;
				// The row's sub-item 1 text is compared exactly with each entry's strAppName; the
				// first iAppFrom 1 or 2 match is updated.
				foreach (StructAppInfo item in m_vVALBERIORegistryInfoList)
				{
					strListTitleTemp = item.strAppName;
					if (item.iAppFrom == 1)
					{
						if (strAppListTitle.Equals(strListTitleTemp))
						{
							// A match accepts the tick and stores it in iHideFlag, 0 shown and 1
							// hidden.
							isMatch = false;
							//チェック状態に従って表示フラグを設定する
							if (e.Item.Checked)
							{
								//0 は表示することを示す
								item.iHideFlag = 0;
								// Mirrors the tick on the stored launcher selection.
								m_lviVALBERIOSelectListViewItem.Checked = true;
                            }
							else
							{
								//1 は非表示にすることを示す
								item.iHideFlag = 1;
								m_lviVALBERIOSelectListViewItem.Checked = false;
                            }
							// The first match wins.
							break;
						}
					}
					else if (item.iAppFrom == 2)
					{
						if (strAppListTitle.Equals(strListTitleTemp))
						{
							// Same handling for iAppFrom 2 entries.
							isMatch = false;
							//チェック状態に従って表示フラグを設定する
							if (e.Item.Checked)
							{
								//0 は表示することを示す
								item.iHideFlag = 0;
								// Mirrors the tick on the stored selection.
								m_lviVALBERIOSelectListViewItem.Checked = true;
                            }
							else
							{
								//1 は非表示にすることを示す
								item.iHideFlag = 1;
								m_lviVALBERIOSelectListViewItem.Checked = false;
                            }
							// Stops at the first match.
							break;
						}
					}
				}
				//該当するアプリケーションがない場合はチェックを外さない
				if (isMatch)
				{
					// An unmatched row is ticked again; the repeated event finds it ticked and
					// stops.
					e.Item.Checked = true;
				}
			}
		}

		/// <summary>
		///  ItemSelectionChangedのイベント発生時
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void AMBListView_Main_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bVALBERIOAppListIsNull)
			{
				// No launcher row to paint.
				return;
			}

            //項目が選択されていない場合は、すぐ戻る
			System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)sender;
			// Deselection also raises the event; with nothing selected the old highlight stays.
			if (lv.SelectedItems.Count <= 0)
			{
				return;
			}
			// The old launcher row is un-painted before m_iVALBERIOCurSelItemNo moves. The order
			// matters for the same reason as in ListView_Main_ItemSelectionChanged.
			ReSetVALBERIOColor();
			// MultiSelect is off, so there is at most one selected row.
			m_iVALBERIOCurSelItemNo = lv.SelectedItems[0].Index;
            // A clone, as in the VRL handler.
            m_lviVALBERIOSelectListViewItem = lv.SelectedItems[0].Clone() as ListViewItem;
			// The newly selected row gets the system colour.
			SetVALBERIOFocusColor();
        }

		/// <summary>
		///  AMLリストのMouseCaptureChangedイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void AMBListView_Main_MouseCaptureChanged(object sender, System.EventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bVALBERIOAppListIsNull)
			{
				// An empty launcher list has no row to restore.
				return;
			}

			System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)sender;
			// Same capture-change counting as ListView_Main_MouseCaptureChanged, with the
			// launcher's own counter and flag.
			m_iVALBERIOItemChangeSendNo++;
            //SelectedIndexChangedのイベントは2回送信、実際の状況と一致しない
			if (m_iVALBERIOItemChangeSendNo == 1)
			{
				// One row selected: re-select, repaint and remember that the press hit a row.
				if (AMBListView_Main.SelectedItems.Count == 1)
				{
					//現在の選択色を設定する
					SetVALBERIOItemFocus();
					// Back to 0 so that the next change counts as a first one.
					m_iVALBERIOItemChangeSendNo = 0;
					SetVALBERIOFocusColor();
					// Lets a later blank-area click restore this row.
					m_bVALBERIOClickBlankFlag = true;
				}
				else
				{
					// A blank-area click after a row press restores the last row.
					if (m_bVALBERIOClickBlankFlag)
					{
						SetVALBERIOItemFocus();
						m_iVALBERIOItemChangeSendNo = 0;
						SetVALBERIOFocusColor();
					}
				}
			}
			// A second change without a reset clears the counter and flag.
			if (m_iVALBERIOItemChangeSendNo == 2)
			{
				m_iVALBERIOItemChangeSendNo = 0;
				m_bVALBERIOClickBlankFlag = false;
			}
		}

		/// <summary>
		///  MouseDownイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void AMBListView_Main_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bVALBERIOAppListIsNull)
			{
				// An empty launcher list has no row to drag.
				return;
			}

			//クリックする必要のある項目が存在するかどうかを判断し
			_AMLitemDnD = AMBListView_Main.GetItemAt(e.X, e.Y);
			// This is cleared on every press so that a plain click is not finished as a drop by
			// VALBERIOMouseUp.
			m_iVALBERIOLvLastItemBottom = -1;
			if (_AMLitemDnD != null)
			{
				// The index before the drag selects the entry to move in m_vVALBERIORegistryInfoList.
				m_iVALBERIOItemDragBeforeNo = _AMLitemDnD.Index;
			}
		}

		/// <summary>
		///  MouseMoveイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void AMBListView_Main_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bVALBERIOAppListIsNull)
			{
				// No drag in an empty list.
				return;
			}
			//ドラッグする必要があるアイテム存在しない場合は処理を中止する
			if (_AMLitemDnD == null)
			{
				// Only after a press on a row.
				return;
			}

			// Hand cursor while dragging; HandleAMBListViewMouseUP restores the default.
			this.Cursor = Cursors.Hand;
			//リストビューのアイテム数値とリストビュー最後の数値フラグ
			int iWhere = Math.Min(e.Y, AMBListView_Main.Items[AMBListView_Main.Items.Count - 1].GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire).Bottom - 1);
			// The raw Y is stored for VALBERIOMouseUp, which finishes the drop when the button is
			// released outside the list.
			m_iVALBERIOLvLastItemBottom = e.Y;
			// The clamped Y finds the last row when the pointer is below it.
			System.Windows.Forms.ListViewItem itemOver = AMBListView_Main.GetItemAt(0, iWhere);
			if (itemOver == null)
			{
				// No row under the pointer leaves the line as it is.
				return;
			}
			System.Drawing.Rectangle r = itemOver.GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire);
			// Upper half draws the line before the row, lower half after it.
			if (e.Y < r.Top + r.Height / 2)
			{
				AMBListView_Main.LineBefore = itemOver.Index;
				AMBListView_Main.LineAfter = -1;
			}
			else
			{
				AMBListView_Main.LineBefore = -1;
				AMBListView_Main.LineAfter = itemOver.Index;
			}
			// Repaints so the line follows the pointer.
			AMBListView_Main.Invalidate();
		}

		/// <summary>
		///  MouseUpイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void AMBListView_Main_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bVALBERIOAppListIsNull)
			{
				// Nothing to drop into an empty list.
				return;
			}
			if (_AMLitemDnD == null)
			{
				// A release without a drag is not a drop.
				return;
			}
			// The event Y is in list coordinates.
			HandleAMBListViewMouseUP(e.Y);
		}

		/// <summary>
		///  リストビューのアイテムをドラッグする必要がドロップ操作
		/// </summary>
		/// <param name="mousePosY">ドラッグ終了位置の左上を指す座標のY</param>
		private void HandleAMBListViewMouseUP(int mousePosY)
		{
			// try with finally, so drag state, cursor and focus are reset on every exit.
			try
			{
				// Same clamp as MouseMove, so a drop past the last row targets it.
				int iWhere = Math.Min(mousePosY, AMBListView_Main.Items[AMBListView_Main.Items.Count - 1].GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire).Bottom - 1);
				System.Windows.Forms.ListViewItem itemOver = AMBListView_Main.GetItemAt(0, iWhere);
				if (itemOver == null)
				{
					// finally still runs on this return.
					return;
				}
				System.Drawing.Rectangle r = itemOver.GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire);
				//ドロップ先アイテムの上半分にドロップしたかどうか
				bool upper;
				// Same half test as MouseMove.
				if (mousePosY < r.Top + r.Height / 2)
				{
					//上半分の場合は真
					upper = true;
				}
				else
				{
					//偽を設定
					upper = false;
				}
				//ドロップ先がドラッグしたアイテム自身ではない場合
				if (_AMLitemDnD != itemOver)
				{
					//隣のアイテムの境目にドロップした場合は位置が変わらない
					bool nextTopSameItem = (itemOver.Index == _AMLitemDnD.Index - 1 && !upper) ? true : false;
					// Dropping next to the dragged row on the side facing it gives the same order,
					// so the button states are left alone.
					bool nextDownSameItem = (itemOver.Index == _AMLitemDnD.Index + 1 && upper) ? true : false;
					//アプリケーションが2つ以上あり、位置が変わる場合は移動ボタンの状態を更新する
					if (m_vVALBERIORegistryInfoList.Count > 1 && (nextDownSameItem == false) && (nextTopSameItem == false))
					{
						//上方向へドラッグした場合
						if (itemOver.Index < _AMLitemDnD.Index)
						{
							//先頭アイテムの上にドロップした場合は上移動ボタンの状態を入れ替える
							if (itemOver.Index == 0 && upper)
							{
								// States use pre-move indices: a drop above row 0 gives the top
								// place to the dragged row.
								foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
								{
									if (aEC.Item.Index == 0 && aEC.Column == 3)
									{
										aEC.Control.Visible = true;
										aEC.Control.Enabled = true;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
									}
									if (_AMLitemDnD.Index == aEC.Item.Index && aEC.Column == 3)
									{
										aEC.Control.Enabled = false;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[0]);
									}
								}
							}
							//最終アイテムをドラッグした場合は下移動ボタンの状態を入れ替える
							if (_AMLitemDnD.Index == m_vVALBERIORegistryInfoList.Count - 1)
							{
								// Dragging the last row upward makes the row above it last.
								foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
								{
									if (_AMLitemDnD.Index - 1 == aEC.Item.Index && aEC.Column == 4)
									{
										//新しく最終になるアイテムの下移動ボタンを無効にする
										aEC.Control.Enabled = false;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
									}
									if (_AMLitemDnD.Index == aEC.Item.Index && aEC.Column == 4)
									{
										//ドラッグしたアイテムの下移動ボタンを有効にする
										aEC.Control.Visible = true;
										aEC.Control.Enabled = true;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
									}
								}
							}
						}
						else
						{
							//最終アイテムの下にドロップした場合は下移動ボタンの状態を入れ替える
							if (itemOver.Index == m_vVALBERIORegistryInfoList.Count - 1 && !upper)
							{
								// A drop below the last row makes the dragged row last.
								foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
								{
									if (_AMLitemDnD.Index == aEC.Item.Index && aEC.Column == 4)
									{
										//ドラッグしたアイテムの下移動ボタンを無効にする
										aEC.Control.Enabled = false;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
									}
									if (aEC.Item.Index == itemOver.Index && aEC.Column == 4)
									{
										//元の最終アイテムの下移動ボタンを有効にする
										aEC.Control.Visible = true;
										aEC.Control.Enabled = true;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
									}
								}
							}
							//先頭アイテムをドラッグした場合は上移動ボタンの状態を入れ替える
							if (_AMLitemDnD.Index == 0)
							{
								// Dragging the top row down makes row 1 the top.
								foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
								{
									if (_AMLitemDnD.Index + 1 == aEC.Item.Index && aEC.Column == 3)
									{
										//新しく先頭になるアイテムの上移動ボタンを無効にする
										aEC.Control.Enabled = false;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[0]);
									}
									if (_AMLitemDnD.Index == aEC.Item.Index && aEC.Column == 3)
									{
										//ドラッグしたアイテムの上移動ボタンを有効にする
										aEC.Control.Visible = true;
										aEC.Control.Enabled = true;
										(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
									}
								}
							}
						}
					}
					//ドロップ先アイテムの上に挿入するかどうか
					if (upper)
					{
						//アイテムを削除して新しい位置に挿入
						AMBListView_Main.BeginUpdate();
						// Removed first, so IndexOf below reads the shifted index.
						AMBListView_Main.Items.Remove(_AMLitemDnD);
						// Inserted just above the target row.
						AMBListView_Main.Items.Insert(AMBListView_Main.Items.IndexOf(itemOver), _AMLitemDnD);
						AMBListView_Main.EndUpdate();
						//アプリケーション情報も同様に並べ替える
						StructAppInfo temp = m_vVALBERIORegistryInfoList[m_iVALBERIOItemDragBeforeNo];
						m_vVALBERIORegistryInfoList.RemoveAt(m_iVALBERIOItemDragBeforeNo);
						// itemOver.Index is read after the view move, so Index - 1 is the dragged
						// row's new place, keeping the data list in the same order.
						m_vVALBERIORegistryInfoList.Insert(itemOver.Index - 1, temp);
						//ドラッグ後の選択インデックスを設定する
						m_iVALBERIOCurSelItemNo = itemOver.Index - 1;
					}
					else
					{
						//アイテムを削除して新しい位置に挿入
						AMBListView_Main.BeginUpdate();
						AMBListView_Main.Items.Remove(_AMLitemDnD);
						// Inserted just below the target row.
						AMBListView_Main.Items.Insert(AMBListView_Main.Items.IndexOf(itemOver) + 1, _AMLitemDnD);
						AMBListView_Main.EndUpdate();
						//アプリケーション情報も同様に並べ替える
						StructAppInfo temp = m_vVALBERIORegistryInfoList[m_iVALBERIOItemDragBeforeNo];
						m_vVALBERIORegistryInfoList.RemoveAt(m_iVALBERIOItemDragBeforeNo);
						// Index + 1 is read after the view move and matches the row's new place.
						m_vVALBERIORegistryInfoList.Insert(itemOver.Index + 1, temp);
						//ドラッグ後の選択インデックスを設定する
						m_iVALBERIOCurSelItemNo = itemOver.Index + 1;
					}
				}
				//挿入線を消す
				AMBListView_Main.LineAfter = -1;
				// Both insert lines cleared.
				AMBListView_Main.LineBefore = -1;
				AMBListView_Main.Invalidate();
			}
			finally
			{
				// Ends the drag so the hook and MouseMove stop acting on it.
				_AMLitemDnD = null;
				this.Cursor = Cursors.Default;
				//フォーカスのアイテムを設定する
				SetVALBERIOItemFocus();
			}
		}

		/// <summary>
		///  「リセット」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void valberioRecoverButton_Click(object sender, System.EventArgs e)
		{
			// The confirmation text comes from the string provider, unlike the VRL reset.
			DialogResult diaResult = MessageBox.Show(m_stringProvider.MainForm_ResetWarningText, m_stringProvider.MainForm_SelectWarningTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
			if (diaResult == DialogResult.OK)
			{
				//編集画面のアプリケーション情報をクリアする
				m_newVALBERIOAppForm.StAppInfo = new StructAppInfo();

				//アプリケーションコンフィグをリセットする
				m_vVALBERIORegistryInfoList.Clear();
				// Controls are taken off the view before their tracking list is cleared.
				AMBListView_Main.RemoveEmbeddedControl();
				// Emptied so InitAMBListView rebuilds from row 0.
				AMBListView_Main._embeddedControls.Clear();
				// Cleared here too, since the field is shared with the VRL list.
				m_imageUserDefine = null;
				// resetApp refills the launcher list through ref.
				m_VALBERIOCregeditry.resetApp(ref m_vVALBERIORegistryInfoList);
				// The view is emptied after the data is refilled, then rebuilt.
				AMBListView_Main.Items.Clear();
				
				//リセット後のアプリケーションリストを表示する
				this.InitAMBListView();
				// An empty reset result switches the launcher handlers off through
				// m_bVALBERIOAppListIsNull, and a filled one switches them on again.
				if (m_vVALBERIORegistryInfoList.Count == 0)
				{
					// Turns the launcher handlers off.
					m_bVALBERIOAppListIsNull = true;
					m_iVALBERIOCurSelItemNo = -1;
					m_lviVALBERIOSelectListViewItem = null;
				}
				else
				{
					m_bVALBERIOAppListIsNull = false;
					m_iVALBERIOCurSelItemNo = 0;
					m_lviVALBERIOSelectListViewItem = AMBListView_Main.Items[0];
					// Selecting row 0 raises the selection handler, which paints it.
					AMBListView_Main.Items[0].Selected = true;
				}
				// m_bExistUserDefApp is shared with the VRL list and is set here too.
				m_bExistUserDefApp = true;
			}
		}

		/// <summary>
		///  「適用」ボタン
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void valberioApplyButton_Click(object sender, System.EventArgs e)
		{
			//リストが空の場合は保存しない
			if (m_bVALBERIOAppListIsNull)
			{
				// An empty launcher list returns without a message.
				return;
			}

			//前回選択されたアイテムの色を強制にリセット
			ReSetVALBERIOColor();

			//表示順をアプリケーションデータに設定する
			for (int i = 1; i <= m_vVALBERIORegistryInfoList.Count; i++)
			{
				// Show order is renumbered 1-based from position.
				m_vVALBERIORegistryInfoList[i - 1].iAppShowOrder = i;
			}

			//レジストリ保存アプリケーションは、ラベルレジストリ保存され、VolChecked値を設定
			bool bResult = false;
			// The launcher list is written in its current order.
			bResult = m_VALBERIOCregeditry.SaveApp(m_vVALBERIORegistryInfoList);
			if (bResult)
			{
				// Only after a successful save are both volume stores written with the shared
				// flag.
				m_cregeditry.setVolState(m_bVolSet);	
				m_VALBERIOCregeditry.setVolState(m_bVolSet);	
			}
			else{
				// On failure neither volume store is written.
				MessageBox.Show(m_stringProvider.MainForm_VALBERIOSaveFailWarningText, m_stringProvider.MainForm_SelectWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			//ちょいフォーカスの選択色を設定する
			SetVALBERIOItemFocus();
			// Repaints the row cleared at the start.
			SetVALBERIOFocusColor();
		}

		/// <summary>
		///  リモコンランチャーボタンの「編集」ボタン処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void btnVALBERIOAdd_Click(object sender, System.EventArgs e)
		{
			//前回選択されたアイテムの色を強制にリセット
			ReSetVALBERIOColor();

			//既存のアプリケーション情報を編集する
			m_newVALBERIOAppForm.IsModifyState = true;

			// The clicked edit button is mapped to its row's current index.
			int iIndex = ButtonClickedIndex(sender);

			//アプリケーションリストと設定編集画面に指定した情報を表示
			m_newVALBERIOAppForm.StAppInfo = m_vVALBERIORegistryInfoList[iIndex];
			// Modal; the edited data is read after the dialog closes.
			m_newVALBERIOAppForm.ShowDialog();

			//ユーザー選択アプリケーションの「保存」ボタンをクリック後アプリケーション情報の戻しと画像
			StructAppInfo newTempStu = m_newVALBERIOAppForm.StAppInfo;
			// The edited entry replaces the old one at the same index.
			m_vVALBERIORegistryInfoList[iIndex] = newTempStu;
			//ユーザー選択アプリケーションの対応するアイテムを取得
			ListViewItem aItem = AMBListView_Main.Items[iIndex];
			//サブ項目（上から2つのアイテム）を取得
			ListViewItem.ListViewSubItem subItemName = aItem.SubItems[1];
			//ユーザー選択アプリケーションのアイコンControlを取得
			System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
			// The icon is found by the row's current item index, so it follows the row after
			// moves.
			foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
			{
				// Column 0 holds the PictureBox.
				if (aEC.Column == 0 && aEC.Item.Index == iIndex)
				{
					pictureBox = (System.Windows.Forms.PictureBox)aEC.Control;
					break;
				}
			}
			//ユーザー選択アプリケーションのアイコンをリセットする
			if (newTempStu.iIconFlag == 0 || newTempStu.strAppPath.Trim() == "")
			{
				// An empty executable path falls back to VALBERIOImageList image iIconNo.
				pictureBox.Image = VALBERIOImageList.Images[newTempStu.iIconNo];
			}
			else if (newTempStu.iIconFlag == 1 && newTempStu.smallIcon == null)
			{
				// Fallback image 7 when a custom icon is missing.
				pictureBox.Image = VALBERIOImageList.Images[7];
			}
			else
			{
				// The custom icon is also kept in the shared field.
				m_imageUserDefine = newTempStu.smallIcon;
				pictureBox.Image = m_imageUserDefine;
			}
			//ユーザー選択アプリケーションの新た編集が終わりアプリケーション情報
			subItemName.Text = GetNameString(newTempStu.strAppDefineName);
			//表示に必要するア
			aItem.Checked = true;
			//アイテム更新を終わる
			AMBListView_Main.EndUpdate(); 
			//編集したアイテムを選択する
			m_iVALBERIOCurSelItemNo = iIndex;
			// The edited row becomes current.
			m_lviVALBERIOSelectListViewItem = AMBListView_Main.Items[m_iVALBERIOCurSelItemNo];
			// Selects and focuses it, which raises the selection handler to paint it.
			SetVALBERIOItemFocus();
		}

		/// <summary>
		///  リストビューヘッダーを文字を置き換える
		/// </summary>
		/// <param name="strName">文字</param>
		/// <returns>置き換えの文字</returns>
		private string GetNameString(string strName)
		{
			// A null name returns this empty string.
			string strNameTemp = "";
			//フォントを定義
			Font ft = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.ListView_FontSize));
			// With a null name only the font is created and disposed.
			if (strName != null)
			{
				//文字列を使用して、幅を幅測定
				System.Drawing.Size size = TextRenderer.MeasureText(strName, ft);

				//文字列の幅が指定された幅よりも大きい場合は小数点（...）で部分を置き換える
				if (size.Width > 195)
				{
					//文字列の長さ取得
					int iLen = strName.Length;
					// Holds the character that is appended once the next width check passes.
					string strPreResult = "";
					// The ellipsis is counted in every width check.
					string strResultTemp = "...";
					// Index of the next character to try.
					int i = 0;
					while (TextRenderer.MeasureText(strNameTemp + strPreResult + strResultTemp, ft).Width <= 195 && i < iLen)
					{
						// Builds the longest prefix for which prefix plus ellipsis fits 195
						// pixels; if "ABCD..." fits and "ABCDE..." does not, the result is
						// "ABCD...".
						strNameTemp = strNameTemp + strPreResult;
						// The next character is held back until the following check shows it fits.
						strPreResult = "" + strName[i];
						// i cannot pass the length, although the width test ends the loop first
						// for a name wider than 195.
						i++;
					}
					// The ellipsis is added after the kept prefix.
					strNameTemp = strNameTemp + strResultTemp;
				}
				else
				{
	
					//文字列の幅が指定された幅よりも小さい場合は直接戻る
					strNameTemp = strName;
				}
			}

			// The font is used only for measuring, so it is disposed before returning.
			ft.Dispose();
			//処理した文字を返す
			return strNameTemp;
		}

		/// <summary>
		///  編集、上移動、下移動ボタンのインデックスを識別する
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <returns>クリックされたボタンが属するアイテムのインデックス</returns>
		private int ButtonClickedIndex(object sender)
		{
			//項目は現在の編集目標
			ListViewItem selectedListViewItem = m_lviSelectListViewItem;
			//部品を見つけるフォーカスアイテム
			for (int i = 0; i < AMBListView_Main._embeddedControls.Count; i++)
			{
				//部品リストの追加した部品オブジェクトを取得する
				EmbeddedControl aEmbeddedControl = (EmbeddedControl)AMBListView_Main._embeddedControls[i];

                //sender がボタンを押すインスタンスリストをチェック
                if (aEmbeddedControl.Control == (Control)sender)
				{
					//ボタンの属するアイテムを操作対象にする
					selectedListViewItem = aEmbeddedControl.Item;
				}
			}
			// The index of the row that owns the matching embedded control; the loop has no break,
			// so the last match wins.
			return selectedListViewItem.Index;
		}

		/// <summary>
		///  「AMLリスト」「下へ」ボタン処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void downButton_Click(object sender, System.EventArgs e)
		{
            //項目は現在の編集目標
            ListViewItem selectedListViewItem = m_lviSelectListViewItem;

            //部品を見つけるフォーカスアイテム
            for (int i = 0; i < AMBListView_Main._embeddedControls.Count; i++)
            {
                //部品リストの追加した部品オブジェクトを取得する
                EmbeddedControl aEmbeddedControl = (EmbeddedControl)AMBListView_Main._embeddedControls[i];

                //sender がボタンを押すインスタンスリストをチェック
                if (aEmbeddedControl.Control == (Control)sender)
				{
					//ボタンの属するアイテムを操作対象にする
					selectedListViewItem = aEmbeddedControl.Item;
					// Selecting the clicked row first updates m_iVALBERIOCurSelItemNo, which the checks
					// and the move below read.
					if (!aEmbeddedControl.Item.Selected)
					{
						AMBListView_Main.SelectedItems.Clear();
						aEmbeddedControl.Item.Selected = true;
						aEmbeddedControl.Item.Focused = true;
					}
					// A single entry cannot move.
					if (m_vVALBERIORegistryInfoList.Count <= 1)
					{
						break;
					}
					// The top row moving down gives the top place to the row below.
					if (m_iVALBERIOCurSelItemNo == 0)
					{
						foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
						{
							if (aEC.Item.Index == aEmbeddedControl.Item.Index + 1 && aEC.Column == 3)
							{
								aEC.Control.Enabled = false;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[0]);
							}
							if (aEC.Row == aEmbeddedControl.Row && aEC.Column == 3)
							{
								aEC.Control.Visible = true;
								aEC.Control.Enabled = true;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
							}
						}
					}
					// The second-to-last row becomes last; for 4 entries that is row 2 moving to
					// 3.
					if (m_iVALBERIOCurSelItemNo == m_vVALBERIORegistryInfoList.Count - 2)
					{
						foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
						{
							if (aEC.Item.Index == aEmbeddedControl.Item.Index + 1 && aEC.Column == 4)
							{
								aEC.Control.Visible = true;
								aEC.Control.Enabled = true;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
							}
							if (aEC.Row == aEmbeddedControl.Row && aEC.Column == 4)
							{
								aEC.Control.Enabled = false;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
							}
						}
					}
					// Only one control matches the sender.
					break;
				}
			}
			//リストが空の場合は移動しない
			if (m_bVALBERIOAppListIsNull)
			{
				// An empty list skips the move.
				return;
			}

			StructAppInfo tempStuAppInfo;
			// The launcher's own selection must exist.
			if (m_lviVALBERIOSelectListViewItem != null)
			{
				//最終以外のアイテムの場合は一つ下へ移動する
                if (m_iVALBERIOCurSelItemNo < AMBListView_Main.Items.Count - 1)
				{
					//アプリケーション情報を移動
					tempStuAppInfo = m_vVALBERIORegistryInfoList[m_iVALBERIOCurSelItemNo];
					// The data entry moves first, to the same index as the view row.
					m_vVALBERIORegistryInfoList.RemoveAt(m_iVALBERIOCurSelItemNo);
					// For example, from 1 to 2.
					m_vVALBERIORegistryInfoList.Insert(m_iVALBERIOCurSelItemNo + 1, tempStuAppInfo);
					//リストビューアイテム移動
					AMBListView_Main.BeginUpdate();
					//リスト現在のアイテムを削除
					AMBListView_Main.Items.RemoveAt(m_iVALBERIOCurSelItemNo);
					//削除したアイテムを一つ下の位置に挿入
					AMBListView_Main.Items.Insert(m_iVALBERIOCurSelItemNo + 1, selectedListViewItem);
					// One update for the remove and insert.
					AMBListView_Main.EndUpdate();
					//移動したアイテムの位置を選択インデックスにし、選択色を付け直す
					ReSetVALBERIOColor();
					// Follows the row to its new index.
					m_iVALBERIOCurSelItemNo = selectedListViewItem.Index;
					SetVALBERIOFocusColor();
				}
			}
            else
			{
				// Shown without a current launcher row.
				MessageBox.Show("アプリケーションを選択してください!", "警告");
			}
		}

		/// <summary>
		///  「AMLリスト」「上へ」ボタン処理
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void upButton_Click(object sender, System.EventArgs e)
		{
            //項目は現在の編集目標
            ListViewItem selectedListViewItem = m_lviSelectListViewItem;

            //部品を見つけるフォーカスアイテム
            for (int i = 0; i < AMBListView_Main._embeddedControls.Count; i++)
            {
                //部品リストの追加した部品オブジェクトを取得する
                EmbeddedControl aEmbeddedControl = (EmbeddedControl)AMBListView_Main._embeddedControls[i];

                // The sender is matched against each embedded control to find its row.
                if (aEmbeddedControl.Control == (Control)sender)
				{
					//ボタンの属するアイテムを操作対象にする
					selectedListViewItem = aEmbeddedControl.Item;
					// Selecting the clicked row first updates m_iVALBERIOCurSelItemNo before the checks
					// and the move below read it.
					if (!aEmbeddedControl.Item.Selected)
					{
						AMBListView_Main.SelectedItems.Clear();
						aEmbeddedControl.Item.Selected = true;
						aEmbeddedControl.Item.Focused = true;
					}
					// A single entry cannot move.
					if (m_vVALBERIORegistryInfoList.Count <= 1)
					{
						break;
					}
					// Row 1 moving up becomes the top: the first disabled up button is switched
					// on, and this one off.
					if (m_iVALBERIOCurSelItemNo == 1)
					{
						foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
						{
							// The first disabled column 3 control is taken as the current top
							// row's up button.
							if (aEC.Column == 3 && !aEC.Control.Enabled)
							{
								aEC.Control.Enabled = true;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Up[1]);
								break;
							}
						}
						// This row, becoming the top, loses its up button.
						aEmbeddedControl.Control.Enabled = false;
					}
					// The last row moving up gives the last place to the row above.
					if (m_iVALBERIOCurSelItemNo == m_vVALBERIORegistryInfoList.Count - 1)
					{
						foreach (EmbeddedControl aEC in AMBListView_Main._embeddedControls)
						{
							if (aEC.Item.Index == aEmbeddedControl.Item.Index - 1 && aEC.Column == 4)
							{
								aEC.Control.Enabled = false;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[0]);
							}
							if (aEC.Row == aEmbeddedControl.Row && aEC.Column == 4)
							{
								aEC.Control.Visible = true;
								aEC.Control.Enabled = true;
								(aEC.Control as System.Windows.Forms.Button).Image = System.Drawing.Image.FromFile(m_strIconPath_Down[1]);
							}
						}
					}
					// Stops once the sender is found.
					break;
				}
			}

			//リストが空の場合は移動しない
			if (m_bVALBERIOAppListIsNull)
			{
				return;
			}

			StructAppInfo tempStuAppInfo;
			// The launcher's own selection must exist.
			if (m_lviVALBERIOSelectListViewItem != null)
			{
				//先頭以外のアイテムの場合は一つ上へ移動する
                if (m_iVALBERIOCurSelItemNo > 0)
				{
					//アプリケーション情報を移動
					tempStuAppInfo = m_vVALBERIORegistryInfoList[m_iVALBERIOCurSelItemNo];
					// The data entry moves with the same indices as the view.
					m_vVALBERIORegistryInfoList.RemoveAt(m_iVALBERIOCurSelItemNo);
					m_vVALBERIORegistryInfoList.Insert(m_iVALBERIOCurSelItemNo - 1, tempStuAppInfo);
					//リストビューアイテム移動
					AMBListView_Main.BeginUpdate();
					//リスト現在のアイテムを削除
					AMBListView_Main.Items.RemoveAt(m_iVALBERIOCurSelItemNo);
					//削除したアイテムを一つ上の位置に挿入
					AMBListView_Main.Items.Insert(m_iVALBERIOCurSelItemNo - 1, selectedListViewItem);
					// One update for the move.
					AMBListView_Main.EndUpdate();
					//移動したアイテムの位置を選択インデックスにし、選択色を付け直す
					ReSetVALBERIOColor();
					// The current index follows the row.
					m_iVALBERIOCurSelItemNo = selectedListViewItem.Index;
					SetVALBERIOFocusColor();
				}
			}
            else
			{
				// Shown without a current launcher row.
				MessageBox.Show("アプリケーションを選択してください!", "警告");
			}
		}

		/// <summary>
		///  AMLは共通「OK」ボタンをクリック
		/// </summary>
		/// <returns>処理が成功したかどうか</returns>
		private bool VALBERIOCommonOKClick()
		{
			// Holds the volume write result, which is the value returned.
			bool bResult = true;

			//前回選択されたアイテムの色を強制にリセット
			ReSetVALBERIOColor();

			//表示順をアプリケーションデータに設定する
			for (int i = 1; i <= m_vVALBERIORegistryInfoList.Count; i++)
			{
				m_vVALBERIORegistryInfoList[i - 1].iAppShowOrder = i;
			}

			//レジストリ保存アプリケーションは、ラベルレジストリ保存され、VolChecked値を設定
			bool isSave = false;
			// The list is saved in its current order.
			isSave = m_VALBERIOCregeditry.SaveApp(m_vVALBERIORegistryInfoList);
			if (!isSave)
			{
				// A list save failure shows a message but does not change the return value.
				MessageBox.Show(m_stringProvider.MainForm_VALBERIOSaveFailWarningText, m_stringProvider.MainForm_SelectWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// The launcher volume is written even if the list save failed.
			bResult = m_VALBERIOCregeditry.setVolState(m_bVolSet);		

			//ちょいフォーカスの選択色を設定する
			SetVALBERIOItemFocus();
			// Repaints the row cleared at the start.
			SetVALBERIOFocusColor();
			// btnCommonOK_Click uses this to decide whether to write the VRL volume.
			return bResult;
		}

		/// <summary>
		///  Tabページ表示するかどうか
		/// </summary>
		private void CheckTabIsShow()
		{
			//AMLはタブページを表示するかどうか
			if (m_VALBERIOCregeditry.CheckVALBERIOShow() == 0)
			{
				// A return of 0 removes the launcher tab, leaving the AMB list built but not
				// shown.
				tabControl.Controls.Remove(AMBTab);
			}
			else
			{
				//リモコンランチャーUIを初期化する
				InitValberioUI();

				//リモコンランチャーUIフォントサイズを初期化
				InitAMLUIFont();

				//AMLは削除禁止
				m_VALBERIOCregeditry.SetDelRegDisable();
			}

			//リモコン設定 Tabページを表示するかどうか
			if (m_cregeditry.CheckVRLShow() == 0)
			{
				// The Setting and Skey tabs are removed together; the Sound tab stays.
				tabControl.Controls.Remove(Setting);
				// Without it the Skey fields are still filled but not shown.
				tabControl.Controls.Remove(Skey);
			}
			else
			{
				//リモコン設定UIフォント初期化
				InitVRLUIFont();
			}

			//メインフォームのUIを初期化する
			InitMainFormUI();

			//メインフォームフォントを初期化する
			InitMainUIFont();
		}		

		/// <summary>
		///  AMLのUIを初期化する
		/// </summary>
		private void InitValberioUI()
		{
			//幅を設定する
			btnSave.Width = Convert.ToInt32(m_stringProvider.MainForm_btnSave_Width);

			//リモコンランチャーTabページのタイトル
			tabControl.TabPages["AMBTab"].Text = m_stringProvider.MainForm_tabLauncherPageTitle;

			//リモコンランチャーUIタイトル
			tabTitleLabel.Text = m_stringProvider.MainForm_lblLanucherTitle;

			//列ヘッダーを初期化する
			colIconLabel.Text = m_stringProvider.MainForm_lblItemViewTitleIcon;
			// The header labels above the list stand in for the column headers, which are hidden
			// by ColumnHeaderStyle.None.
			colNameLabel.Text = m_stringProvider.MainForm_lblItemViewTitleName;
			colEditLabel.Text = m_stringProvider.MainForm_lblItemViewTitleEdit;
			colSortLabel.Text = m_stringProvider.MainForm_lblItemViewTitleSort;

			//Ambはボタンを初期化する
			valberioRecoverButton.Text = m_stringProvider.MainForm_btnReset;
			// Button captions come from the string provider.
			valberioApplyButton.Text = m_stringProvider.MainForm_btnExcute;
		}

		/// <summary>
		///  メインフォームフォントを初期化する
		/// </summary>
		private void InitMainUIFont()
		{
			//TabControlフォント設定を作成する
			Font ftTabControlTitle = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.TabControlTitle_FontSize));

			//OKボタンとキャンセルボタンのフォントを作成する
			Font ftButton = new System.Drawing.Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.MainFormButton_FontSize));

			//Soundのラベルフォント
			Font ftLabel = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.MainFormLabel_FontSize));

			//SoundのgroupBoxのタイトルフォントを作成する
			Font ftGroupBoxTitle = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.GroupBoxTitle_FontSize));

			//フォームのフォントを定義する
			Font ftFormTitle = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.MainForm_FontSize));

			//Tabページフォントを設定する
			tabControl.Font = ftTabControlTitle;

			//Soundフォントを初期化する
			groupBox4.Font = ftGroupBoxTitle;
			// Both Sound group boxes share one font object.
			groupBox6.Font = ftGroupBoxTitle;
			label3.Font = ftLabel;
			appNameLabel.Font = ftLabel;
			versionLabel.Font = ftLabel;
			copyrightLabel.Font = ftLabel;

			//OKボタンキャンセルボタンフォントを設定する
			btnCommonOK.Font = ftButton;
			// OK and Cancel share one font.
			btnCommonCancel.Font = ftButton;

			//フレームフォントを設定する
			this.Font = ftFormTitle;
		}

		/// <summary>
		///  リモコンランチャーUIフォントサイズを初期化
		/// </summary>
		private void InitAMLUIFont()
		{
			//リモコンランチャーUIのフォントを定義する
			Font ftAmbTitle = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.MainFormTitle_FontSize));

			//リモコンランチャーリストヘッダーフォントを設定する
			Font ftAmbItemHeader = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.ListViewColumnTitle_FontSize));

			//リモコンランチャーアイテムフォントを設定する
			Font ftAmbItem = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.ListView_FontSize));

			//リモコンランチャーの[リセット][適用]ボタンフォントを設定する
			Font ftButton = new System.Drawing.Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.MainFormButton_FontSize));

			//リモコンランチャーUIのフォントを初期化する
			this.tabTitleLabel.Font = ftAmbTitle;

			//VALBERIO LISTフォントを初期化する
			AMBListView_Main.Font = ftAmbItem;

			//VALBERIO LISTヘッダーフォントを初期化する
			colIconLabel.Font = ftAmbItemHeader;
			// All four header labels share one font.
			colNameLabel.Font = ftAmbItemHeader;
			colEditLabel.Font = ftAmbItemHeader;
			colSortLabel.Font = ftAmbItemHeader;

			//Ambはボタンを初期化する
			valberioRecoverButton.Font = ftButton;
			// Reset and Apply share the button font.
			valberioApplyButton.Font = ftButton;
		}

		/// <summary>
		///  リモコン設定UIフォント初期化
		/// </summary>
		private void InitVRLUIFont()
		{
			//UIフォントを初期化する
			Font ftVrlTitle = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.MainFormTitle_FontSize));

			//リストヘッダーフォント
			Font ftItemHeader = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.ListViewColumnTitle_FontSize));

			//一覧フォント
			Font ftItem = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.ListView_FontSize));

			//ボタンの字体
			Font ftButton = new System.Drawing.Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.MainFormButton_FontSize));

			//Settingのgroupboxのタイトルフォント
			Font ftGroupBoxTitle = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.GroupBoxTitle_FontSize));

			//Settingのラベルフォント
			Font ftLabel = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.MainFormLabel_FontSize));

			//Skeyページのテキストボックスのフォント
			Font ftTextBox = new Font(m_stringProvider.Font, 10);

			//UIフォントを初期化する
			this.MainForm_Title.Font = ftVrlTitle;

			//リストを表示して、Fontを設定する
			this.ListView_Main.Font = ftItem;

			//リストビューのヘッダーラベル
			this.label4.Font = ftItemHeader;
			// The four header labels above the VRL list share one font.
			this.label5.Font = ftItemHeader;
			this.label6.Font = ftItemHeader;
			this.label7.Font = ftItemHeader;

			//ボタンフォントは初期化される
			this.btnReset.Font = ftButton;
			// Reset and Save share the button font.
			this.btnSave.Font = ftButton;

			//Skeyフォントを初期化する
			this.lbSKeyTitle.Font = ftVrlTitle;
			// The Skey group boxes share the group-box title font.
			this.groupBox1.Font = ftGroupBoxTitle;
			this.groupBox2.Font = ftGroupBoxTitle;
			this.groupBox3.Font = ftGroupBoxTitle;

			//Skeyボタンフォントを初期化する
			this.btnResetSKey.Font = ftButton;
			// Skey buttons use the same button font.
			this.btnOK.Font = ftButton;

			//SkeyのText Boxフォントを初期化する
			this.tbExePath.Font = ftTextBox;
			// The path box uses the fixed 10-point font, not a size from the string provider.
			this.btnSelectExe.Font = ftButton;
			this.label1.Font = ftLabel;

			//Skeyの作業フォルダのフォントを初期化する
			this.tbWorkPath.Font = ftTextBox;
			// The folder box uses the same fixed font.
			this.btnBrowse.Font = ftButton;

			//Skeyの実行オプションのフォントを初期化する
			this.label2.Font = ftLabel;
			// The option box also uses the fixed 10-point font.
			this.tbOptionStart.Font = ftTextBox;
		}

		/// <summary>
		///  メインフォームのUIを初期化する
		/// </summary>
		private void InitMainFormUI()
		{
			//メインフォームのタイトル
			this.Text = m_stringProvider.MainForm_Title;

			//Soundページのタイトル
			tabControl.TabPages["Sound"].Text = m_stringProvider.MainForm_tabSoundPageTitle;

			//サウンドの設定
			groupBox4.Text = m_stringProvider.MainForm_gpbSoundTitle;
			// Sound tab texts come from the string provider.
			label3.Text = m_stringProvider.MainForm_lblSound;
			groupBox6.Text = m_stringProvider.MainForm_tabVersionPageTitle;
			appNameLabel.Text = m_stringProvider.MainForm_lblVersion;
			versionLabel.Text = m_stringProvider.MainForm_lblCopyright;
			copyrightLabel.Text = m_stringProvider.MainForm_lblCorp;

			//ボタンを初期化する
			btnCommonOK.Text = m_stringProvider.MainForm_btnOK;
			// OK and Cancel captions come from the provider.
			btnCommonCancel.Text = m_stringProvider.MainForm_btnCancel;
		}

		/// <summary>
		///  AMLリストマウスアップイベント
		/// </summary>
		/// <param name="sender">イベントを処理するオブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void VALBERIOMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//リストは空場合はメソッドに戻る
			if (m_bVALBERIOAppListIsNull)
			{
				// An empty launcher list has nothing to drop.
				return;
			}

			//ドラッグ中のアイテムがない場合は戻る
			if (_AMLitemDnD == null)
			{
				// Only an active launcher drag continues.
				return;
			}

			//ドラッグ位置が存在しない場合は戻る
			if (m_iVALBERIOLvLastItemBottom == -1)
			{
				// Without a Y recorded by MouseMove, a plain click is not finished as a drop.
				return;
			}

			// The recorded list Y stands in for the release position.
			HandleAMBListViewMouseUP(m_iVALBERIOLvLastItemBottom);
		}

        /// <summary>
        ///  「Skey」画面フォルダ選択コンポーネント
        /// </summary>
        public class FolderDialog : System.Windows.Forms.Design.FolderNameEditor
        {
            /// <summary>
            ///  「Skey」画面フォルダ選択ダイアログ
            /// </summary>
            System.Windows.Forms.Design.FolderNameEditor.FolderBrowser fDialog =
                new System.Windows.Forms.Design.FolderNameEditor.FolderBrowser();

            /// <summary>
            ///  フォルダ選択ダイアログコンストラクタ
            /// </summary>
            public FolderDialog()
            {
            }

            /// <summary>
            ///  フォルダダイアログボックスの表示
            /// </summary>
            /// <returns>ダイアログ結果</returns>
            public System.Windows.Forms.DialogResult DisplayDialog()
            {
                // ダイアログを表示
                return DisplayDialog("フォルダを選択してください。");
            }

            /// <summary>
            ///  フォルダダイアログボックスの表示
            /// </summary>
            /// <param name="description">フォルダ説明文</param>
            /// <returns>ダイアログ結果</returns>
            public System.Windows.Forms.DialogResult DisplayDialog(string description)
            {
                //ダイアログの説明文を表示
                fDialog.Description = description;

                //ダイアログを表示する
                return fDialog.ShowDialog();
            }

            /// <summary>
            ///  フォルダパス属性
            /// </summary>
            public string Path
            {
                // Reads DirectoryPath from the wrapped browser, so it holds the last folder chosen
                // through DisplayDialog.
                get
                {
                    // Before any dialog has been shown, this is whatever the browser starts with.
                    return fDialog.DirectoryPath;
                }
            }

            /// <summary>
            ///  フォルダ選択ダイアログデストラクタ
            /// </summary>
            ~FolderDialog()
            {
                //ダイアログの資源を解放する
                fDialog.Dispose();
            }
        }
	}
}
