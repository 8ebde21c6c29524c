/*
 * Runs a full-width launcher strip: a row of application buttons built from the registry helper's
 * entries, with one button holding focus, an arrow image on each side, and a separate detail
 * window under the strip that fades in the focused entry's explanation. The constructor lays both
 * windows out against a 1920-wide design size and loads shared images. MainWindowLoaded hooks
 * messages, builds the buttons, creates the timers and slides the windows into place. Keys, arrow
 * clicks and mouse events move iCurFocusBtnId one step at a time and shift every button by one
 * slot, keeping m_vAppBtnList and m_vRegistryInfoList index-aligned. Choosing a button hands its
 * path and start option to m_drarorelUtility and signals it, while any input restarts a
 * five-second timer whose tick exits the process unless a launch was requested.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Media;

namespace PrilaFen
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /************************  Win32 API Postion *********************************/
        [DllImport("GDI32.dll")]
        public static extern int GetDeviceCaps(int hdc, int nIndex);
        /// <summary>
        /// GetDesktopWindow, GetWindowDC, GetDeviceCaps and ReleaseDC work together in
        /// HandleScreenChangeInit and HandleScreenChange to read the desktop's horizontal DPI.
        /// Handles are declared as int here, and each device context taken from GetWindowDC is
        /// handed back with ReleaseDC before the scale is used.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int GetDesktopWindow();
        [DllImport("User32.dll")]
        public static extern int GetWindowDC(int hWnd);
        [DllImport("User32.dll")]
        public static extern int ReleaseDC(int hWnd, int hDC);
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hwnd);
        [DllImport("user32.dll")] 
        public static extern int PostMessage(int hwnd, int wMsg, int wParam, int lParam);
        [DllImport("User32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        public static extern int RegisterWindowMessage(string msgString); 
        /// <summary>
        /// Called only by SendAltTab to synthesize key presses; a dwFlags of 0 presses the key and
        /// 0x2 releases it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, string BuilderlpszOp, string BuilderlpszFile, string BuilderlpszParams, string BuilderlpszDir, int FsShowCmd);
        /// <summary>
        /// Read by KeyIsDownAfterRepeat; the high bit of the returned short is set while the key is
        /// physically held at the moment of the call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState([In]int Vkey);
        /// <summary>
        /// Message id that MessageHookHandler marks handled.
        /// </summary>
        private const int WM_APPCOMMAND = 0x0319;
        [DllImport("User32.dll")]
        private static extern int GET_APPCOMMAND_LPARAM(IntPtr lParam);

        /************************  standard evnironment *******************************/
        private const string m_strDrarorelName = "VALBERIO";
        /// <summary>
        /// Design resolution the whole layout is written for. Every margin and width below is in
        /// these units, and MainCanvas is later scaled by the real screen width over
        /// iStandardWidth, so the numbers here never change with the screen.
        /// </summary>
        private const double iStandardWidth = 1920;
        private const double iStandardHeight = 1080;
        /// <summary>
        /// Design height of the strip; with iStandardWidth it gives iYtoXRate = 150 / 1920 =
        /// 0.078125, the height-to-width ratio kept when the window is resized to the screen.
        /// </summary>
        private const int iLauncherHeight = 150;
        /// <summary>
        /// Design height of the detail window; 310 / 1920 gives iYtoXRate_DetailWin, which is
        /// handed to the detail window on every rescale.
        /// </summary>
        private const int iDetailWinHeight = 310;
        /// <summary>
        /// 1-based id of the button that InitLauncherButtons lays out as focused, and the focus
        /// slot position passed to every CAppButton move call.
        /// </summary>
        private const int iFocusAppBtnPos = 3;
        private const int iAppDefNameLetterNum = 9;
        /// <summary>
        /// Extra width added wherever the focused button is widened for its name; at 0 the widening
        /// equals iAppDefNameLength exactly.
        /// </summary>
        private const int iFocusBtnAppendLength = 0;
        /// <summary>
        /// Multiplier on the detail text's left margin; at 1 it leaves the computed margin
        /// unchanged.
        /// </summary>
        private const int iScreenRatio = 1;        
        /// <summary>
        /// Number of equal slots the strip width, minus the name area, is split into: (1920 - 350)
        /// / 10 = 157 units per slot.
        /// </summary>
        private const int iLauncherAppCount = 10;
        /// <summary>
        /// Length of every icon path array and image cache array below. Each path array holds
        /// exactly 16 entries, and an entry's IconNo minus one indexes all of them.
        /// </summary>
        private const int iImageNo = 16;
        /************************  initialize postion *******************************/
        private double iDefNameFontSize = 38;
        /// <summary>
        /// Font size of the detail window; also the divisor that sets iMaxLineLetters.
        /// </summary>
        private double iDetailWinFontSize = 40;
        /// <summary>
        /// Opacity applied to the background brushes, not to the windows, so icons and text stay
        /// fully opaque over a translucent black.
        /// </summary>
        private double iMainWinOpacity = 0.9;
        private double iDetailWinOpacity = 0.9;
        /// <summary>
        /// Cleared when a launch is requested so that CloseLauncherTimer_Tick stops exiting the
        /// process.
        /// </summary>
        private bool m_bCloseLaunActive = true;
        /// <summary>
        /// Width reserved for the focused button's name; the constructor recomputes it as
        /// iAppDefNameLengthDefault * iDefNameFontSize / 38.
        /// </summary>
        private double iAppDefNameLength = 430;
        private double iAppDefNameLengthDefault = 350;
        /************************  screen fit environment *******************************/
        private double currentScreenHeight = 1920;
        private double currentScreenWidth = 1080;
        /***********************  app detail info show ***********************/
        private int iMaxLineLetters = 32;
        /// <summary>
        /// Target for the detail window's Top, which puts it just under the strip. It starts at the
        /// strip's design height of 150 and becomes Width * iYtoXRate, the strip's real height,
        /// after a rescale.
        /// </summary>
        private double dDetailWinMoveHeight = 150;
        private double dMainWinMoveHeight = 490;
        /************************  window controler *******************************/
        private System.Windows.Interop.HwndSource m_source;
        /// <summary>
        /// Width of one button slot and the distance every focus step shifts the strip by.
        /// </summary>
        private double iCanvasAverageWidth;
        private INIClass iniClassObj;
        /// <summary>
        /// Named mutex kept in a static field by JudgeApp, so the object stays referenced for as
        /// long as the process runs.
        /// </summary>
        private static Mutex mutexhwd = null;
        private Process m_oldProess = null;
        /// <summary>
        /// Entries from m_regUtility in display order. Index i here and in m_vAppBtnList describe
        /// the same app, which ShowDetailTimer_Tick relies on when it reads the explanation at
        /// iCurFocusBtnId - 1.
        /// </summary>
        private List<StructAppInfo> m_vRegistryInfoList = new List<StructAppInfo>();
        /// <summary>
        /// Buttons built by InitLauncherButtons, one per registry entry and in the same order; each
        /// is wired to the mouse handlers by its image names.
        /// </summary>
        private List<CAppButton> m_vAppBtnList = new List<CAppButton>();
        /// <summary>
        /// Created with this window and configured in the constructor; MainWindowLoaded makes it
        /// owned by this window and MainWindowClosed closes it.
        /// </summary>
        private AppDetailWindow m_detailWindow = new AppDetailWindow();
        /// <summary>
        /// Receives the launch target through SetAppPath, which must come before SetEvent in every
        /// launch path.
        /// </summary>
        private CDrarorelUtility m_drarorelUtility = new CDrarorelUtility();
        /// <summary>
        /// Created in InitLauncherButtons and null before it runs, so no arrow code may run
        /// earlier.
        /// </summary>
        private  Image RightArrowIamge = null;
        private  Image LeftArrowIamge = null;
        private double iYtoXRate;
        private double iYtoXRate_DetailWin;
        /// <summary>
        /// Registry helper that supplies the entry list, the sound switch and the registry-cleanup
        /// flags.
        /// </summary>
        private Cregeditry m_regUtility = new Cregeditry();
        private UserActivityHook m_userActivityHook;
        /// <summary>
        /// Cumulative horizontal offset of the strip: each step toward the next button subtracts
        /// iCanvasAverageWidth and each step back adds it, so after initialization it is 2 * 157 =
        /// 314.
        /// </summary>
        private double iMoveDistance = 0;
        /// <summary>
        /// 1-based id of the focused button, kept between 1 and m_vAppBtnList.Count while buttons
        /// exist. It starts at iFocusAppBtnPos and InitLauncherButtons walks it down to 1.
        /// </summary>
        private int iCurFocusBtnId = iFocusAppBtnPos;
        /// <summary>
        /// The small icon size sets the centering inset of each slot; the big size sets the width
        /// of the hover and focus images.
        /// </summary>
        private int iBigIconSize = Cregeditry.iBigIconSize;
        private int iSmallIconSize = Cregeditry.iSmallIconSize;
        /************************  window move controler *******************************/
        private System.Windows.Media.TranslateTransform m_mainWinMoveTTransform;
        /// <summary>
        /// All four timers are created in MainWindowLoaded and are null before that, so their
        /// handlers, HandleCloseLauncher and MainMouseMove must not run earlier.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_activateWindowTimer;
        private System.Windows.Threading.DispatcherTimer m_showDetailTimer;
        private System.Windows.Threading.DispatcherTimer m_hideCloseBtnTimer;
        private System.Windows.Threading.DispatcherTimer m_closeLauncherTimer;
        /// <summary>
        /// Fades the detail text from 0 to 1 over one second; the same object is reused on every
        /// ShowDetailTimer_Tick.
        /// </summary>
        private System.Windows.Media.Animation.DoubleAnimation m_detailInfoAnimation = new System.Windows.Media.Animation.DoubleAnimation(
                                                                                                                            0,1, new Duration(TimeSpan.FromSeconds(1)));
        /// <summary>
        /// Quarter-second fades shared by the hover handlers to cross-fade a button's small, hover
        /// and focus images.
        /// </summary>
        private System.Windows.Media.Animation.DoubleAnimation m_opacityAnimation1To0 = new System.Windows.Media.Animation.DoubleAnimation(
                                                                                                                                    1,0,new Duration(TimeSpan.FromSeconds(0.25)));
        private System.Windows.Media.Animation.DoubleAnimation m_opacityAnimation0To1 = new System.Windows.Media.Animation.DoubleAnimation(
                                                                                                                                    0,1,new Duration(TimeSpan.FromSeconds(0.25)));
        /************************  some common resource *******************************/
        private System.Windows.Media.Imaging.BitmapImage m_btImageCloseBtnDown = new BitmapImage();
        private System.Windows.Media.Imaging.BitmapImage m_btImageCloseBtnUp = new BitmapImage();
        private System.Windows.Media.Imaging.BitmapImage m_btImageCloseBtnOn = new BitmapImage();

        /// <summary>
        /// Normal arrow images load in the constructor; the other states load the first time a
        /// handler needs them. A null UriSource is the guard, because a BitmapImage takes only one
        /// BeginInit/EndInit pass.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage m_btImageArrowLeftNormal = new BitmapImage();
        private System.Windows.Media.Imaging.BitmapImage m_btImageArrowLeftOver = new BitmapImage();
        private System.Windows.Media.Imaging.BitmapImage m_btImageArrowLeftDown = new BitmapImage();
        private System.Windows.Media.Imaging.BitmapImage m_btImageArrowLeftUp = new BitmapImage();

        private System.Windows.Media.Imaging.BitmapImage m_btImageArrowRightNormal = new BitmapImage();
        private System.Windows.Media.Imaging.BitmapImage m_btImageArrowRightOver = new BitmapImage();
        private System.Windows.Media.Imaging.BitmapImage m_btImageArrowRightDown = new BitmapImage();
        private System.Windows.Media.Imaging.BitmapImage m_btImageArrowRightUp = new BitmapImage();

        /// <summary>
        /// Per-icon caches indexed by IconNo - 1. Normal, Focus and CurrentFocus entries are loaded
        /// in the constructor; MouseDown entries are only constructed there and get their source on
        /// the first press.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage[] m_btImageAppNormal = new System.Windows.Media.Imaging.BitmapImage[iImageNo];
        private System.Windows.Media.Imaging.BitmapImage[] m_btImageAppFocus = new System.Windows.Media.Imaging.BitmapImage[iImageNo];
        private System.Windows.Media.Imaging.BitmapImage[] m_btImageAppMouseDown = new System.Windows.Media.Imaging.BitmapImage[iImageNo];
        private System.Windows.Media.Imaging.BitmapImage[] m_btImageCurrentFocus = new System.Windows.Media.Imaging.BitmapImage[iImageNo];

        /// <summary>
        /// Stretched behind the focused button and its name.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage m_btImageFocusBackground = new BitmapImage();

        /// <summary>
        /// Pack URIs of the built-in icons. The four arrays are parallel, so one index gives the
        /// same app's normal, hover, pressed and focused image.
        /// </summary>
        private string[] m_vNormalIcon = {"pack://application:,,/Resource/Icon/MediaCenter_normal.png",
           "pack://application:,,/Resource/Icon/StationlTV_normal.png",
           "pack://application:,,/Resource/Icon/windvd_normal.png", 
           "pack://application:,,/Resource/Icon/music_normal.png",
           "pack://application:,,/Resource/Icon/VCCU_normal.png",
           "pack://application:,,/Resource/Icon/Skype_normal.png",
           "pack://application:,,/Resource/Icon/user_normal.png",
           "pack://application:,,/Resource/Icon/Seg_normal.png",
           "pack://application:,,/Resource/Icon/user_normal.png",
           "pack://application:,,/Resource/Icon/Messenger_normal.png",
           "pack://application:,,/Resource/Icon/AOL_normal.png",
           "pack://application:,,/Resource/Icon/windvdbd_normal.png",
           "pack://application:,,/Resource/Icon/wmp_normal.png", 
           "pack://application:,,/Resource/Icon/kurohyou_normal.png",
           "pack://application:,,/Resource/Icon/browser_normal.png",
           "pack://application:,,/Resource/Icon/photo_normal.png"};
        private string[] m_vFocusIcon = {"pack://application:,,/Resource/Icon/MediaCenter_mouse_over.png",
           "pack://application:,,/Resource/Icon/StationlTV_mouse_over.png",
           "pack://application:,,/Resource/Icon/windvd_mouse_over.png", 
           "pack://application:,,/Resource/Icon/music_mouse_over.png",
           "pack://application:,,/Resource/Icon/VCCU_mouse_over.png",
           "pack://application:,,/Resource/Icon/Skype_mouse_over.png",
           "pack://application:,,/Resource/Icon/user_mouse_over.png",
           "pack://application:,,/Resource/Icon/Seg_mouse_over.png",
           "pack://application:,,/Resource/Icon/user_mouse_over.png",
           "pack://application:,,/Resource/Icon/Messenger_mouse_over.png",
           "pack://application:,,/Resource/Icon/AOL_mouse_over.png",
           "pack://application:,,/Resource/Icon/windvdbd_mouse_over.png",
           "pack://application:,,/Resource/Icon/wmp_mouse_over.png", 
           "pack://application:,,/Resource/Icon/kurohyou_mouse_over.png",
           "pack://application:,,/Resource/Icon/browser_mouse_over.png",
           "pack://application:,,/Resource/Icon/photo_mouse_over.png"};
        private string[] m_vMouseDownIcon = {"pack://application:,,/Resource/Icon/MediaCenter_mouse_down.png",
           "pack://application:,,/Resource/Icon/StationlTV_mouse_down.png",
           "pack://application:,,/Resource/Icon/windvd_mouse_down.png", 
           "pack://application:,,/Resource/Icon/music_mouse_down.png",
           "pack://application:,,/Resource/Icon/VCCU_mouse_down.png",
           "pack://application:,,/Resource/Icon/Skype_mouse_down.png",
           "pack://application:,,/Resource/Icon/user_mouse_down.png",
           "pack://application:,,/Resource/Icon/Seg_mouse_down.png",
           "pack://application:,,/Resource/Icon/user_mouse_down.png",
           "pack://application:,,/Resource/Icon/Messenger_mouse_down.png",
           "pack://application:,,/Resource/Icon/AOL_mouse_down.png",
           "pack://application:,,/Resource/Icon/windvdbd_mouse_down.png",
           "pack://application:,,/Resource/Icon/wmp_mouse_down.png", 
           "pack://application:,,/Resource/Icon/kurohyou_mouse_down.png",
           "pack://application:,,/Resource/Icon/browser_mouse_down.png",
           "pack://application:,,/Resource/Icon/photo_mouse_down.png"};
        private string[] m_vCurrentFocusIcon = {"pack://application:,,/Resource/Icon/MediaCenter_focus.png",
           "pack://application:,,/Resource/Icon/StationlTV_focus.png",
           "pack://application:,,/Resource/Icon/windvd_focus.png", 
           "pack://application:,,/Resource/Icon/music_focus.png",
           "pack://application:,,/Resource/Icon/VCCU_focus.png",
           "pack://application:,,/Resource/Icon/Skype_focus.png",
           "pack://application:,,/Resource/Icon/user_focus.png",
           "pack://application:,,/Resource/Icon/Seg_focus.png",
           "pack://application:,,/Resource/Icon/user_focus.png",
           "pack://application:,,/Resource/Icon/Messenger_focus.png",
           "pack://application:,,/Resource/Icon/AOL_focus.png",
           "pack://application:,,/Resource/Icon/windvdbd_focus.png",
           "pack://application:,,/Resource/Icon/wmp_focus.png", 
           "pack://application:,,/Resource/Icon/kurohyou_focus.png",
           "pack://application:,,/Resource/Icon/browser_focus.png",
           "pack://application:,,/Resource/Icon/photo_focus.png",
        };
        /// <summary>
        /// Sound switch read in the constructor. Every sound helper checks it, and it is also
        /// handed to the detail window and to CThread.
        /// </summary>
        private bool m_bVolSet = true;
        /// <summary>
        /// Window handle, filled in MainWindowLoaded once the window exists.
        /// </summary>
        public IntPtr m_hwnd;
        /// <summary>
        /// Builds everything that needs no window handle: both windows at design size, the shared
        /// images, and a rescale when the screen size differs. The window stays at Opacity 0 until
        /// MainWindowLoaded has moved it. In the initial-run mode the window is made zero-sized and
        /// the buttons are built here.
        /// </summary>
        public MainWindow()
        {

            // InitApp runs before InitializeComponent; it receives the current process and sets
            // m_oldProess by reference.
            Process cur = Process.GetCurrentProcess();
            m_bVolSet = m_regUtility.GetVolState();
            m_drarorelUtility.InitApp(ref cur, ref m_oldProess);
        
            InitializeComponent();
            // Display changes after startup go through OnScreenChange; the subscription is to a
            // static event.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);

            // Height-to-width ratios used on every rescale: 150 / 1920 = 0.078125 for the strip
            // and 310 / 1920 ≈ 0.1615 for the detail window.
            iYtoXRate = iLauncherHeight / iStandardWidth;
            iYtoXRate_DetailWin = iDetailWinHeight / iStandardWidth;
            this.Top=0;
            this.Left=0;
            this.Width=iStandardWidth;
            this.Height=iLauncherHeight;
            this.MainCanvas.Width = iStandardWidth;
            this.MainCanvas.Height = iLauncherHeight;
            // The window starts invisible; MainWindowLoaded sets Opacity to 1 only after the strip
            // has been moved up, so it first appears above its final place.
            this.Opacity=0;

            // With the defaults this is 350 * 38 / 38 = 350, and the slot width becomes (1920 -
            // 350) / 10 = 157.
            iAppDefNameLength = iAppDefNameLengthDefault * iDefNameFontSize / 38;
            iCanvasAverageWidth = (this.Width - iAppDefNameLength) / iLauncherAppCount;
            // A black brush whose own opacity, not the window's, gives the 0.9 translucency.
            this.Background = new System.Windows.Media.SolidColorBrush();
            ((System.Windows.Media.SolidColorBrush)this.Background).Color = System.Windows.Media.Color.FromRgb(0, 0, 0);
            ((System.Windows.Media.SolidColorBrush)this.Background).Opacity = iMainWinOpacity;

            // A one-pixel line along the bottom edge of the strip and the close button 45 units
            // from the right edge, both in design units.
            this.rect_whiteLine.Width = this.Width;
            this.rect_whiteLine.Opacity = 0.8;
            this.rect_whiteLine.Height = 1;
            this.rect_whiteLine.Margin = new System.Windows.Thickness(0, this.MainCanvas.Height-2, 0, 0);
            this.closeBtnImage_over.Margin = new System.Windows.Thickness(this.MainCanvas.Width - 45, 4, 0, 0);

            // The detail window uses the same design width and stays hidden until MainWindowLoaded
            // animates its Top.
            m_detailWindow.Top = 0;
            m_detailWindow.Left = 0;
            m_detailWindow.Width = iStandardWidth;
            m_detailWindow.Height=iDetailWinHeight;
            m_detailWindow.BorderThickness = new System.Windows.Thickness(0,0,0,0);

            m_detailWindow.DetailCanvas.VerticalAlignment = VerticalAlignment.Top;
            m_detailWindow.DetailCanvas.HorizontalAlignment = HorizontalAlignment.Left;
            m_detailWindow.Visibility = System.Windows.Visibility.Hidden;
            m_detailWindow.FontSize = iDetailWinFontSize;
            // The mask is looked up from this window's resources; FindResource throws when the key
            // is missing.
            m_detailWindow.OpacityMask = (Brush)this.FindResource("MaskBrushDetailInfo");
            m_detailWindow.Background = new System.Windows.Media.SolidColorBrush();
            ((System.Windows.Media.SolidColorBrush)m_detailWindow.Background).Color = System.Windows.Media.Color.FromRgb(0, 0, 0);
            ((System.Windows.Media.SolidColorBrush)m_detailWindow.Background).Opacity = iDetailWinOpacity;


            // Aligns the detail text with the focused slot: one and a half slots, plus the small
            // icon's centering inset, minus 10. With 157-wide slots and a small icon of width s
            // this is 225.5 + (157 - s) / 2.
            double margin_Left = (iCanvasAverageWidth * 1.5 + (iCanvasAverageWidth-iSmallIconSize) / 2 - 10) * iScreenRatio ;
            double margin_top = 40;
            double maxWidth = 1400;
            double maxHeight = 200;
            // Letters that fit in the 1400-wide text at font size 40: (int)(1400 / 40) = 35.
            iMaxLineLetters = (int)(maxWidth / iDetailWinFontSize);
            m_detailWindow.AppCommonDetail.Margin = new System.Windows.Thickness(margin_Left+7, margin_top-20, 10, 10);
            m_detailWindow.AppCommonDetail.MaxWidth = maxWidth;
            m_detailWindow.AppCommonDetail.MaxHeight = maxHeight;
            m_detailWindow.AppCommonDetail.Visibility = Visibility.Hidden;

            // Only the normal arrows and the focus background load here; pressed, released and
            // hover states load on first use.
            m_btImageArrowLeftNormal.BeginInit();
            m_btImageArrowLeftNormal.UriSource = new Uri("pack://application:,,/Resource/Icon/arrow_left_normal.png");
            m_btImageArrowLeftNormal.EndInit();

            m_btImageArrowRightNormal.BeginInit();
            m_btImageArrowRightNormal.UriSource = new Uri("pack://application:,,/Resource/Icon/arrow_right_normal.png");
            m_btImageArrowRightNormal.EndInit();

            m_btImageFocusBackground.BeginInit();
            m_btImageFocusBackground.UriSource = new Uri("pack://application:,,/Resource/Icon/focus.png");
            m_btImageFocusBackground.EndInit();
            // Every entry of the four arrays gets an empty image first, so later code can read
            // UriSource on any of them, loaded or not.
            for (int iCount = 0; iCount < iImageNo; iCount++)
            {
                m_btImageAppNormal[iCount] = new BitmapImage();
                m_btImageAppFocus[iCount] = new BitmapImage();
                m_btImageAppMouseDown[iCount] = new BitmapImage();
                m_btImageCurrentFocus[iCount] = new BitmapImage();
            }
            // MouseDown images are left unloaded here; MouseDownAppBtn loads each on its first
            // press.
            for (int iCount = 0; iCount < iImageNo; iCount++)
            {
                m_btImageAppNormal[iCount].BeginInit();
                m_btImageAppNormal[iCount].UriSource = new Uri(m_vNormalIcon[iCount]);
                m_btImageAppNormal[iCount].EndInit();

                m_btImageAppFocus[iCount].BeginInit();
                m_btImageAppFocus[iCount].UriSource = new Uri(m_vFocusIcon[iCount]); ;
                m_btImageAppFocus[iCount].EndInit();

                m_btImageCurrentFocus[iCount].BeginInit();
                m_btImageCurrentFocus[iCount].UriSource = new Uri(m_vCurrentFocusIcon[iCount]);
                m_btImageCurrentFocus[iCount].EndInit();
            }
            // The x scale is the real pixel width over 1920, and y uses the same value so the
            // layout keeps its proportions; a 1280-pixel-wide screen gives 0.6667 for both before
            // the DPI adjustment in HandleScreenChangeInit.
            if (currentScreenWidth != System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width
                || currentScreenHeight != System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height)
            {
                currentScreenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                currentScreenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
                double xscaleRate = currentScreenWidth / iStandardWidth;
                double yscaleRate = xscaleRate;
                HandleScreenChangeInit(xscaleRate, yscaleRate);
            }
            // In the initial-run mode the window is shrunk to zero size and the buttons are built
            // here; MainWindowLoaded then only handles registry cleanup and shuts the application
            // down.
            if (((App)System.Windows.Application.Current).IsInitial)
            {
                this.Top = currentScreenWidth;
                this.Left = currentScreenHeight;
                this.Width = 0;
                this.Height = 0;
                InitLauncherButtons();
            }
        }
        
        /// <summary>
        /// Runs once the window exists. In the initial-run mode it only optionally deletes registry
        /// data and shuts down. Otherwise the order matters: the hook needs the handle, the buttons
        /// must exist before the arrows are touched, the timers must exist before the activity hook
        /// can call MainMouseMove or MainKeyDownHook, and m_showDetailTimer starts only when there
        /// are entries.
        /// </summary>
        private void MainWindowLoaded(object sender, EventArgs e)
        {
            DisplayManager.DisplayEnd();
            if (((App)System.Windows.Application.Current).IsInitial)
            {
                // The deletion runs only when the registry helper reports it enabled.
                if (m_regUtility.GetDelRegEnable())
                {
                    m_regUtility.DoDelReg();
                }
                System.Windows.Application.Current.Shutdown();
            }
            else
            {
                // The handle exists only after the window has been created, which is why the
                // message hook is added here and not in the constructor.
                m_hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
                m_source = System.Windows.Interop.HwndSource.FromHwnd(m_hwnd);//Converts the window handler to a window source indicated by the fully qualified name 'HwndSource'.  
                m_source.AddHook(new System.Windows.Interop.HwndSourceHook(MessageHookHandler));

                InitLauncherButtons();
                m_regUtility.SetDelRegDisable();

                // Each timer is created disabled and later switched on by this method or by input
                // handlers. A DispatcherTimer repeats until disabled, so one-shot behavior has to
                // come from the tick handler itself.
                m_activateWindowTimer = new System.Windows.Threading.DispatcherTimer();
                m_activateWindowTimer.Tick += new EventHandler(ActivateWindowTimer_Tick);
                m_activateWindowTimer.Interval = new TimeSpan(0, 0, 1);
                m_activateWindowTimer.IsEnabled = false;

                m_showDetailTimer = new System.Windows.Threading.DispatcherTimer();
                m_showDetailTimer.Tick += new EventHandler(ShowDetailTimer_Tick);
                m_showDetailTimer.Interval = new TimeSpan(0, 0, 1);
                m_showDetailTimer.IsEnabled = false;

                m_hideCloseBtnTimer = new System.Windows.Threading.DispatcherTimer();
                m_hideCloseBtnTimer.Tick += new EventHandler(HideCloseBtnTimer_Tick);
                m_hideCloseBtnTimer.Interval = new TimeSpan(0, 0, 1);
                m_hideCloseBtnTimer.IsEnabled = false;

                m_closeLauncherTimer = new System.Windows.Threading.DispatcherTimer();
                m_closeLauncherTimer.Tick += new EventHandler(CloseLauncherTimer_Tick);
                // Five seconds without input closes the launcher; HandleCloseLauncher restarts
                // this count on each input.
                m_closeLauncherTimer.Interval = new TimeSpan(0, 0, 5);
                m_closeLauncherTimer.IsEnabled = false;
                String mediaCenterName = "ehshell";
                // When a process named ehshell is running, Alt+Tab is sent and m_activateWindowTimer
                // then activates this window once.
                Process[] mediaCenterProcesses = Process.GetProcessesByName(mediaCenterName);
                // A count of zero skips both the key sequence and the activation timer.
                if (mediaCenterProcesses.Length >= 1)
                {
                    SendAltTab();
                    m_activateWindowTimer.IsEnabled = true;
                }
                if (m_bVolSet)
                {
                    initWindowSound.Play();
                }
                
                // Slide-in: the first animation jumps the strip to 30 - dDetailWinMoveHeight (−120
                // at design size) in 0.01 s, the second replaces it and runs from there to 0 in
                // 0.1 s, and the detail window's Top runs to dDetailWinMoveHeight in 0.4 s.
                m_mainWinMoveTTransform = new System.Windows.Media.TranslateTransform();
                this.RenderTransform = m_mainWinMoveTTransform;
                System.Windows.Media.Animation.DoubleAnimation yAnimationFirt = new System.Windows.Media.Animation.DoubleAnimation(
                                                                                                      -dDetailWinMoveHeight + 30,
                                                                                                      new Duration(TimeSpan.FromSeconds(0.01)));
                m_mainWinMoveTTransform.BeginAnimation(TranslateTransform.YProperty, yAnimationFirt);

                // An owned window stays in front of its owner, so the detail window is not hidden
                // behind the strip.
                m_detailWindow.SetWinClickThrough();
                m_detailWindow.Owner = this;
                m_detailWindow.IsCloseSound = m_bVolSet;
                CThread.IsMainCloseSound = m_bVolSet;
                // Made visible only now that the strip has been moved up.
                this.Opacity = 1;
                System.Windows.Media.Animation.DoubleAnimation yAnimation = new System.Windows.Media.Animation.DoubleAnimation(
                                                                                                      0,
                                                                                                      new Duration(TimeSpan.FromSeconds(0.1)));
                m_mainWinMoveTTransform.BeginAnimation(TranslateTransform.YProperty, yAnimation);
                System.Windows.Media.Animation.DoubleAnimation detailRuningInAni = new System.Windows.Media.Animation.DoubleAnimation(
                                                                                                      dDetailWinMoveHeight,
                                                                                                      new Duration(TimeSpan.FromSeconds(0.4)));
                m_detailWindow.BeginAnimation(Window.TopProperty, detailRuningInAni);

                // Hook events arrive as Windows Forms mouse and key events: mouse activity shows
                // the close button and arrows, key activity restarts the close countdown.
                m_userActivityHook = new UserActivityHook();
                m_userActivityHook.OnMouseActivity += new System.Windows.Forms.MouseEventHandler(MainMouseMove);
                m_userActivityHook.KeyDown += new System.Windows.Forms.KeyEventHandler(MainKeyDownHook);
                m_closeLauncherTimer.IsEnabled = true;
                m_hideCloseBtnTimer.IsEnabled = true;
                // ShowDetailTimer_Tick indexes m_vRegistryInfoList, so with no entries the method
                // stops before the timer is started.
                if (m_vRegistryInfoList.Count == 0)
                {
                    return;
                }
                // Focus starts on the first button, so the right arrow, toward earlier buttons, is
                // hidden, and the left one too when there is only one button.
                RightArrowIamge.Visibility = System.Windows.Visibility.Hidden;
                if (m_vAppBtnList.Count == 1 || m_vAppBtnList.Count == 0)
                {
                    LeftArrowIamge.Visibility = System.Windows.Visibility.Hidden;
                }
                this.Focus();
                m_showDetailTimer.IsEnabled = true;
            }
            
        }
        /// <summary>
        /// Handles display changes after load. The pixel bounds are compared with the stored ones,
        /// so only a real size change rescales, with x and y both set to width / 1920. Unlike the
        /// constructor path, HandleScreenChange also moves the detail window.
        /// </summary>
        private void OnScreenChange()
        {
            if (currentScreenWidth != System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width
                || currentScreenHeight != System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height)
            {
                currentScreenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                currentScreenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
                double xscaleRate = currentScreenWidth / iStandardWidth;
                double yscaleRate = xscaleRate;
                HandleScreenChange(xscaleRate, yscaleRate);
            }
        }

        /// <summary>
        /// Reads the entries and builds one CAppButton per entry: a canvas holding a focus
        /// background, a focused icon, a hover icon, a small icon and a name text, placed in
        /// 157-wide slots with the name area inserted after the focused slot. It then places both
        /// arrows and walks the focus from id 3 down to 1, so the first button ends up in the focus
        /// position.
        /// </summary>
        private void InitLauncherButtons()
        {
            m_vRegistryInfoList.Clear();
            m_regUtility.GetAppsInfoList(ref m_vRegistryInfoList);    
            m_vAppBtnList.Clear();

            int buttonCount = m_vRegistryInfoList.Count;
            // Left inset that centers the small icon in its slot.
            double iBtnMargin = (iCanvasAverageWidth - iSmallIconSize) / 2;
            // Becomes the name-area width once the focused slot has been placed, pushing every
            // later slot right by that amount.
            double moveLeft = 0.0;
            double iArrowSize = 36;
            double iArrowMagrin = 0;
            for (int iNo = 0; iNo < buttonCount; iNo++)
            {
                StructAppInfo objAppInfo = m_vRegistryInfoList[iNo];
                CAppButton appButton = new CAppButton();
                appButton.AppDefineName = objAppInfo.strAppDefineName;
                appButton.AppName = objAppInfo.strAppName;
                // 1-based order, the same numbering as iCurFocusBtnId.
                appButton.AppShowOrder = iNo + 1;
                appButton.AppId = objAppInfo.strAppId;
                appButton.IconFlag = objAppInfo.iIconFlag;
                appButton.IconNo = objAppInfo.iIconNo;
                appButton.strAppPath = objAppInfo.strAppPath;
                appButton.strOptionStart = objAppInfo.strOptionStart;
                appButton.BtnCanvas = new Canvas();

                // Slot i starts half a slot left of i slots: slot 0 at -78.5, slot 1 at 78.5, slot
                // 2 (focused id 3) at 235.5, and slot 3 at 392.5 + 350 = 742.5, since moveLeft is
                // set once id 3 has been placed.
                appButton.BtnCanvas.Margin = new System.Windows.Thickness(-iCanvasAverageWidth / 2 + iCanvasAverageWidth*iNo + moveLeft, 2, 0, 10);
                appButton.BtnCanvas.Width = iCanvasAverageWidth;
                appButton.BtnCanvas.Background = System.Windows.Media.Brushes.Black;

                appButton.SmallIamge = new Image();
                appButton.SmallIamge.Width = iSmallIconSize;
                appButton.SmallIamge.VerticalAlignment = VerticalAlignment.Center;
                appButton.SmallIamge.Opacity = 1;
                appButton.SmallIamge.Margin = new System.Windows.Thickness(iBtnMargin, 35, 0, 10);
                appButton.SmallIamge.Name = "smallImage" + iNo;

                // The hover icon is larger, sits 10 left and 8 up from the small icon, and starts
                // invisible; the hover handlers fade it in.
                appButton.BigIamge = new Image();
                appButton.BigIamge.Width = iBigIconSize;
                appButton.BigIamge.VerticalAlignment = VerticalAlignment.Center;
                appButton.BigIamge.Opacity = 0;
                appButton.BigIamge.Margin = new System.Windows.Thickness(iBtnMargin-10, 27, 0, 10);
                appButton.BigIamge.Name = "bigImage" + iNo;

                // Same size and place as the hover icon; visible only on the focused button.
                appButton.CurrentFocusImage = new Image();
                appButton.CurrentFocusImage.Width = iBigIconSize;
                appButton.CurrentFocusImage.VerticalAlignment = VerticalAlignment.Center;
                appButton.CurrentFocusImage.Opacity = 0;
                appButton.CurrentFocusImage.Margin = new System.Windows.Thickness(iBtnMargin - 10, 27, 0, 10);
                appButton.CurrentFocusImage.Name = "currentFocusImage" + iNo;
                // IconFlag 0 picks a built-in icon by IconNo from 1 to 16, and IconNo 0 or below
                // leaves the images without a source. Any other flag uses the entry's own icons,
                // and if either of them is null all three fall back to built-in index 6.
                if (objAppInfo.iIconFlag == 0)
                {
                    if (objAppInfo.iIconNo > 0)
                    {
                        appButton.SmallIamge.Source = m_btImageAppNormal[objAppInfo.iIconNo - 1];
                        appButton.BigIamge.Source = m_btImageAppFocus[objAppInfo.iIconNo - 1];
                        appButton.CurrentFocusImage.Source = m_btImageCurrentFocus[objAppInfo.iIconNo - 1];
                    }
                }
                else
                {
                    appButton.SmallIamge.Source = objAppInfo.smallIcon;
                    appButton.BigIamge.Source = objAppInfo.bigIcon;
                    appButton.CurrentFocusImage.Source = objAppInfo.bigIcon;
                    if (objAppInfo.smallIcon == null || objAppInfo.bigIcon == null)
                    {
                        appButton.SmallIamge.Source = m_btImageAppNormal[6];
                        appButton.BigIamge.Source = m_btImageAppFocus[6];
                        appButton.CurrentFocusImage.Source = m_btImageCurrentFocus[6];
                    }
                }
                // Both the small and the hover image carry every handler; the handlers tell
                // buttons apart by the Name set above, not by the sender object.
                appButton.SmallIamge.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(MouseAppStart_Click);
                appButton.BigIamge.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(MouseAppStart_Click);
                appButton.SmallIamge.MouseDown +=new System.Windows.Input.MouseButtonEventHandler(MouseDownAppBtn);
                appButton.BigIamge.MouseDown += new System.Windows.Input.MouseButtonEventHandler(MouseDownAppBtn);
                appButton.SmallIamge.MouseUp+=new System.Windows.Input.MouseButtonEventHandler(MouseUpAppBtn);
                appButton.BigIamge.MouseUp+=new System.Windows.Input.MouseButtonEventHandler(MouseUpAppBtn);
                appButton.SmallIamge.MouseEnter+=new System.Windows.Input.MouseEventHandler(MouseEnterAppBtn);
                appButton.BigIamge.MouseEnter+=new System.Windows.Input.MouseEventHandler(MouseEnterAppBtn);
                appButton.SmallIamge.MouseLeave+=new System.Windows.Input.MouseEventHandler(MouseLeaveAppBtn);
                appButton.BigIamge.MouseLeave += new System.Windows.Input.MouseEventHandler(MouseLeaveAppBtn);

                // A disabled WPF element receives no mouse input, so at first only the small image
                // reacts to the mouse.
                appButton.SmallIamge.IsEnabled = true;
                appButton.BigIamge.IsEnabled = false;

                // The name sits 11 units right of the hover icon, shows only on the focused
                // button, and is cut at a word boundary with an ellipsis instead of wrapping.
                appButton.DefNameTextBox = new System.Windows.Controls.TextBlock();
                appButton.DefNameTextBox.Width = iAppDefNameLength;
                appButton.DefNameTextBox.Margin = new System.Windows.Thickness(appButton.BigIamge.Margin.Left + appButton.BigIamge.Width + 11, 49, 0, 0);
                appButton.DefNameTextBox.Background = Brushes.Transparent;
                appButton.DefNameTextBox.Opacity = 0;
                appButton.DefNameTextBox.Foreground = Brushes.SkyBlue;
                appButton.DefNameTextBox.FontSize = iDefNameFontSize;
                appButton.DefNameTextBox.Text = appButton.AppDefineName;
                appButton.DefNameTextBox.Foreground = Brushes.Gold;
                appButton.DefNameTextBox.Focusable = false;
                appButton.DefNameTextBox.Visibility = Visibility.Visible;
                appButton.DefNameTextBox.FontWeight = System.Windows.FontWeights.Light;
                appButton.DefNameTextBox.FontFamily = new System.Windows.Media.FontFamily("Meiryo");
                appButton.DefNameTextBox.TextWrapping = System.Windows.TextWrapping.NoWrap;
                appButton.DefNameTextBox.TextTrimming = TextTrimming.WordEllipsis;
                // The canvas renders through BtnMoveTTransform, so a translation set on it moves
                // the whole button.
                appButton.BtnMoveTTransform = new System.Windows.Media.TranslateTransform();
                appButton.BtnCanvas.RenderTransform = appButton.BtnMoveTTransform;

                // Stretched over the slot plus the name area: 157 + 350 + 0 = 507 wide at design
                // size.
                appButton.FocusBackgroundImage = new System.Windows.Controls.Image();
                appButton.FocusBackgroundImage.Margin = new System.Windows.Thickness(0, 53, 0, 0);
                appButton.FocusBackgroundImage.Width = appButton.BtnCanvas.Width+iAppDefNameLength+ iFocusBtnAppendLength;
                appButton.FocusBackgroundImage.Source = m_btImageFocusBackground;
                appButton.FocusBackgroundImage.Opacity = 0;
                appButton.FocusBackgroundImage.Height = 100;
                appButton.FocusBackgroundImage.Stretch = System.Windows.Media.Stretch.Fill;
                // Only the button at iFocusAppBtnPos starts focused: its focus icon, name and
                // background are shown, its small icon hidden, and its canvas widened by the name
                // area.
                if (iCurFocusBtnId == iNo+1)
                {
                    appButton.CurrentFocusImage.Opacity = 1;
                    appButton.SmallIamge.Opacity = 0; 
                    appButton.DefNameTextBox.Opacity = 1;
                    appButton.FocusBackgroundImage.Opacity = 1;
                    appButton.CurrentFocusImage.IsEnabled = true;
                    moveLeft = iAppDefNameLength + iFocusBtnAppendLength;
                    appButton.BtnCanvas.Width = moveLeft + appButton.BtnCanvas.Width;
                }
                // Children added later are drawn above earlier ones, so the background is at the
                // bottom and the small icon and name are on top.
                appButton.BtnCanvas.Children.Add(appButton.FocusBackgroundImage);
                appButton.BtnCanvas.Children.Add(appButton.CurrentFocusImage);
                appButton.BtnCanvas.Children.Add(appButton.BigIamge);
                appButton.BtnCanvas.Children.Add(appButton.SmallIamge);
                appButton.BtnCanvas.Children.Add(appButton.DefNameTextBox);
                this.MainCanvas.Children.Add(appButton.BtnCanvas);
                m_vAppBtnList.Add(appButton);
            }
            // Right arrow placement: iArrowMagrin is the left edge of slot 3 after the name area
            // (-78.5 + 471 + 350 = 742.5), and iBtnMargin cancels out of arrow_R_margin_left,
            // giving 742.5 + 23 - 36 = 729.5, drawn at 725.5.
            iArrowMagrin = -iCanvasAverageWidth / 2 + iCanvasAverageWidth * 3 + iAppDefNameLength + iFocusBtnAppendLength;
            double arrow_L_margin_left, arrow_R_margin_left;
            double arrow_middle_margin = iArrowMagrin + iBtnMargin;
            double appleL_margin_left = iBtnMargin - iArrowSize / 2 - 5;
            // Left arrow placement: the middle of slot 1 (235.5) minus half the arrow and 5 gives
            // 212.5, drawn at 222.5.
            arrow_L_margin_left = 3 * iCanvasAverageWidth / 2 - iArrowSize / 2 - 5;
            arrow_R_margin_left = arrow_middle_margin - appleL_margin_left - iArrowSize;
            LeftArrowIamge = new System.Windows.Controls.Image();
            LeftArrowIamge.Width = iArrowSize;
            LeftArrowIamge.VerticalAlignment = VerticalAlignment.Center;
            LeftArrowIamge.Opacity = 1;
            LeftArrowIamge.Margin = new System.Windows.Thickness(arrow_L_margin_left+10, 59, 0, 10);
            LeftArrowIamge.Focusable = false;

            RightArrowIamge = new System.Windows.Controls.Image();
            RightArrowIamge.Width = iArrowSize;
            RightArrowIamge.VerticalAlignment = VerticalAlignment.Center;
            RightArrowIamge.Opacity = 1;
            RightArrowIamge.Margin = new System.Windows.Thickness(arrow_R_margin_left-4, 59, 0, 10);
            RightArrowIamge.Focusable = false;

            LeftArrowIamge.Source = m_btImageArrowLeftNormal;
            RightArrowIamge.Source = m_btImageArrowRightNormal;

            LeftArrowIamge.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(MoveLeftButton_Click);
            RightArrowIamge.MouseLeftButtonDown += MoveRightButton_Click;
            LeftArrowIamge.MouseEnter += new System.Windows.Input.MouseEventHandler(LeftButton_Enter);
            LeftArrowIamge.MouseLeave += new System.Windows.Input.MouseEventHandler(LeftButton_Leave);
            LeftArrowIamge.MouseDown += new System.Windows.Input.MouseButtonEventHandler(LeftButton_Down);
            LeftArrowIamge.MouseUp += new System.Windows.Input.MouseButtonEventHandler(LeftButton_Up);
            RightArrowIamge.MouseEnter += new System.Windows.Input.MouseEventHandler(RightButton_Enter);
            RightArrowIamge.MouseLeave += new System.Windows.Input.MouseEventHandler(RightButton_Leave);
            RightArrowIamge.MouseDown += new System.Windows.Input.MouseButtonEventHandler(RightButton_Down); 
            RightArrowIamge.MouseUp += new System.Windows.Input.MouseButtonEventHandler(RightButton_Up);
            LeftArrowIamge.Visibility = Visibility.Visible;
            // The focus is moved to the first button below, so the right arrow starts hidden.
            RightArrowIamge.Visibility = Visibility.Hidden;
            if (buttonCount == 0)
            {
                LeftArrowIamge.Visibility = Visibility.Hidden;
            }
            MainCanvas.Children.Add(LeftArrowIamge);
            MainCanvas.Children.Add(RightArrowIamge);
            if (buttonCount != 0)
            {
                // Two steps take the focus from id 3 to 1 and iMoveDistance to 2 * 157 = 314.
                // MoveRightToLocFirBtn returns early at id 1, so the loop never goes past the
                // first button.
                for (int i = 0; i < 2; i++)
                {
                    MoveRightToLocFirBtn();
                }
                if (buttonCount == 1)
                {
                    LeftArrowIamge.Visibility = Visibility.Hidden;
                    RightArrowIamge.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Fires after five seconds with no restart from HandleCloseLauncher. Once a launch has
        /// cleared m_bCloseLaunActive the timer keeps firing, but each tick does nothing.
        /// </summary>
        private void CloseLauncherTimer_Tick(object sender, EventArgs e)
        {
            if (m_bCloseLaunActive)
            {
                CloseLauncher();
            }
        }
        /// <summary>
        /// Fires each second while enabled; MainMouseMove restarts it, so the close button hides
        /// and the arrows return to their normal images one second after the last mouse movement.
        /// </summary>
        private void HideCloseBtnTimer_Tick(object sender, EventArgs e)
        {
            if (this.closeBtnImage_over.Opacity == 1)
            {
                this.closeBtnImage_over.Opacity = 0;
            }
            this.LeftArrowIamge.Source = m_btImageArrowLeftNormal;
            this.RightArrowIamge.Source = m_btImageArrowRightNormal;
        }
        /// <summary>
        /// Shortens text longer than iMaxLineLetters to iMaxLineLetters - 3 characters plus three
        /// dots, so the result is exactly at the limit: with 35, a 50-character text becomes 32
        /// characters and the dots. Shorter text is left unchanged.
        /// </summary>
        private void HandleDetailInfoLonger(ref TextBlock textBlockCtrler)
        {
            if (textBlockCtrler.Text.Length > iMaxLineLetters)
            {
                String strDetailEplain = textBlockCtrler.Text.Substring(0, iMaxLineLetters-3);
                strDetailEplain += "...";
                textBlockCtrler.Text = strDetailEplain;
            }
        }

        /// <summary>
        /// Each second it checks the window; once the window is focusable but not focused, it
        /// activates and focuses it and stops itself. While the window already has focus it keeps
        /// ticking without effect.
        /// </summary>
        private void ActivateWindowTimer_Tick(object sender, EventArgs e)
        {
            if (this.Focusable && this.IsFocused == false)
            {
                this.Activate();
                this.Focus();
                m_activateWindowTimer.IsEnabled = false;
            }
        }
        /// <summary>
        /// One-shot: it disables itself, then shows the focused entry's explanation from
        /// m_vRegistryInfoList at iCurFocusBtnId - 1 and fades it in over a second. Every focus
        /// move hides the text and enables this timer again, so the text returns on the next tick
        /// after a move.
        /// </summary>
        private void ShowDetailTimer_Tick(object sender, EventArgs e)
        {
            m_showDetailTimer.IsEnabled = false;

            m_detailWindow.AppCommonDetail.Text = "";
            m_detailWindow.AppCommonDetail.Text = m_vRegistryInfoList[iCurFocusBtnId - 1].strExplanation;
            
            m_detailWindow.AppCommonDetail.BeginAnimation(TextBlock.OpacityProperty, m_detailInfoAnimation);
            m_detailWindow.AppCommonDetail.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Right-button presses and releases are marked handled so they go no further.
        /// </summary>
        public void MainMouseRightDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        public void MainMouseRightUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// Any key restarts the close countdown, even when there are no entries. Left and
        /// previous-track move the focus to the previous button through KeyMoveRight, Right and
        /// next-track to the next one through KeyMoveLeft, and both arrows are then set from the
        /// new position. Return and play/pause launch the focused entry.
        /// </summary>
        public void MainKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            HandleCloseLauncher();
            if (m_vRegistryInfoList.Count == 0)
            {
                return;
            }

            switch (e.Key)
            {
                case Key.Left:
                case Key.MediaPreviousTrack:
                    e.Handled = true;
                    KeyMoveRight(e);
                    // Arrow rule, also used by MainMouseMove: at most one button hides both; on
                    // the last button only the right arrow shows; on the first only the left;
                    // anywhere else both.
                    if (m_vAppBtnList.Count == 0 ||1 == m_vAppBtnList.Count)
                    {
                        RightArrowIamge.Visibility = Visibility.Hidden;
                        LeftArrowIamge.Visibility = Visibility.Hidden;
                    }
                    else if (iCurFocusBtnId == m_vAppBtnList.Count)
                    {
                        LeftArrowIamge.Visibility = Visibility.Hidden;
                        RightArrowIamge.Visibility = Visibility.Visible;
                    }
                    else if (iCurFocusBtnId == 1)
                    {
                        LeftArrowIamge.Visibility = Visibility.Visible;
                        RightArrowIamge.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        LeftArrowIamge.Visibility = Visibility.Visible;
                        RightArrowIamge.Visibility = Visibility.Visible; 
                    }
                    break;
                case Key.Right:
                case Key.MediaNextTrack:
                    e.Handled = true;
                    KeyMoveLeft(e);
                    if (m_vAppBtnList.Count == 0 || 1 == m_vAppBtnList.Count)
                    {
                        RightArrowIamge.Visibility = Visibility.Hidden;
                        LeftArrowIamge.Visibility = Visibility.Hidden;
                    }
                    else if (iCurFocusBtnId == m_vAppBtnList.Count)
                    {
                        LeftArrowIamge.Visibility = Visibility.Hidden;
                        RightArrowIamge.Visibility = Visibility.Visible;
                    }
                    else if (iCurFocusBtnId == 1)
                    {
                        LeftArrowIamge.Visibility = Visibility.Visible;
                        RightArrowIamge.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        LeftArrowIamge.Visibility = Visibility.Visible;
                        RightArrowIamge.Visibility = Visibility.Visible;
                    }
                    break;
                case Key.Return:
                case Key.MediaPlayPause:
                    // Holding the key sends repeat events. A repeat launches only when
                    // GetAsyncKeyState already shows the key released, so a held key does not
                    // launch on every repeat, while a first press launches at once.
                    if (e.IsRepeat)
                    {
                        bool bKeyIsDown = KeyIsDownAfterRepeat(e);
                        if (!bKeyIsDown)
                        {
                            StartAppSound();
                            e.Handled = true;
                            // The path and option are set before SetEvent signals
                            // m_drarorelUtility, and clearing m_bCloseLaunActive keeps the idle
                            // timer from exiting the process afterwards.
                            m_drarorelUtility.SetAppPath(m_vAppBtnList[iCurFocusBtnId - 1].strAppPath, m_vAppBtnList[iCurFocusBtnId - 1].strOptionStart);
                            m_bCloseLaunActive = false;
                            m_drarorelUtility.SetEvent();
                        }
                    }
                    else
                    {
                        StartAppSound();
                        e.Handled = true;
                        m_drarorelUtility.SetAppPath(m_vAppBtnList[iCurFocusBtnId - 1].strAppPath, m_vAppBtnList[iCurFocusBtnId - 1].strOptionStart);
                        m_bCloseLaunActive = false;
                        m_drarorelUtility.SetEvent();
                    }
                    break;
                // Up, stop and every other key only restart the countdown.
                case Key.Up:            
                case Key.MediaStop:
                default:
                    break;
            }
        }

        /// <summary>
        /// For repeat events only: maps the WPF key to its virtual-key code and asks
        /// GetAsyncKeyState whether that key is physically down right now. Non-repeat events and
        /// keys outside the list give false.
        /// </summary>
        public static bool KeyIsDownAfterRepeat(System.Windows.Input.KeyEventArgs e)
        {
            if (e.IsRepeat)
            {
                short keyState = 0;//return 0 means not pressed
                if (e.Key == Key.Left)
                {
                    // These are Win32 virtual-key codes: 0x25 Left, 0xB1 previous track, 0x26 Up,
                    // 0x27 Right, 0xB0 next track, 0x28 Down, 0x0D Return, 0xB3 play/pause.
                    keyState = GetAsyncKeyState(0x25) ;
                }
                else if (e.Key ==  Key.MediaPreviousTrack )
                {
                    keyState = GetAsyncKeyState(0xB1);
                }
                else if (e.Key == Key.Up)
                {
                    keyState = GetAsyncKeyState(0x26);
                }
                else if (e.Key == Key.Right)
                {
                    keyState = GetAsyncKeyState(0x27);
                }
                else if (e.Key == Key.MediaNextTrack )
                {
                    keyState = GetAsyncKeyState(0xB0);
                }
                else if (e.Key == Key.Down)
                {
                    keyState = GetAsyncKeyState(0x28);
                }
                else if (e.Key == Key.Return || e.Key == Key.Enter)
                {
                    keyState = GetAsyncKeyState(0x0D);
                }
                else if (e.Key == Key.MediaPlayPause)
                {
                    keyState = GetAsyncKeyState(0xB3);
                }
                else
                {
                    return false;
                }
                // The short is sign-extended to int, and the mask keeps only its high bit, which
                // is set while the key is held: 0x8001 gives 0x8000 and true, 0x0001 gives 0 and
                // false.
                int k = keyState & 0x8000;
                Console.WriteLine(k.ToString());
                if (k == 0x8000)//not toggled, bLowOrder is 0x0000;can use MSB
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Moves the focus to the next button. A repeat plays the move sound only if the key is
        /// already up again, and the last button gets neither sound nor movement. Otherwise every
        /// button gets the old id and new offset, the id goes up by one, and the detail text hides
        /// until the detail timer ticks: from id 1 with offset 314, one step gives id 2 and 157.
        /// </summary>
        private void KeyMoveLeft(System.Windows.Input.KeyEventArgs e)
        {
            if (iCurFocusBtnId != m_vAppBtnList.Count)              
            {                
                if( e.IsRepeat)
                {
                    bool bKeyIsDown = KeyIsDownAfterRepeat(e);
                    if( !bKeyIsDown)
                    {
                        MoveLefticonSound();
                    }
                }
                else
                {
                    MoveLefticonSound();
                }                    
                
            }

            if (iCurFocusBtnId == m_vAppBtnList.Count)
            {
                return;
            }
            // Leaving the first button makes the arrow toward earlier buttons available.
            if (iCurFocusBtnId == 1)
            {
                RightArrowIamge.Visibility = Visibility.Visible;
            }
            double moveLeft = iAppDefNameLength + iFocusBtnAppendLength;
            iMoveDistance -= iCanvasAverageWidth;
            foreach (CAppButton appButton in m_vAppBtnList)
            {
                appButton.MoveLeft(iCurFocusBtnId, iFocusAppBtnPos, iMoveDistance, moveLeft);
            }
            iCurFocusBtnId++;
            m_detailWindow.AppCommonDetail.Visibility = Visibility.Hidden;
            m_showDetailTimer.IsEnabled = true;

            // Arriving at the last button hides the arrow toward later ones.
            if (iCurFocusBtnId == m_vAppBtnList.Count)
            {
                LeftArrowIamge.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Moves the focus to the previous button, mirroring KeyMoveLeft: no sound and no movement
        /// at id 1, the offset grows by one slot, the id drops by one, and arriving at id 1 hides
        /// the right arrow.
        /// </summary>
        private void KeyMoveRight(System.Windows.Input.KeyEventArgs e)
        {
            if (iCurFocusBtnId != 1)
            {
                if (e.IsRepeat)
                {
                    bool bKeyIsDown = KeyIsDownAfterRepeat(e);
                    if (!bKeyIsDown)
                    {
                        MoveRighticonSound();
                    }
                }
                else
                {
                    MoveRighticonSound();
                }

            }
            if (iCurFocusBtnId == 1)
            {
                return;
            }
            if (iCurFocusBtnId == m_vAppBtnList.Count)
            {
                LeftArrowIamge.Visibility = Visibility.Visible;
            }

            double moveLeft = iAppDefNameLength + iFocusBtnAppendLength;
            iMoveDistance += iCanvasAverageWidth;

            foreach (CAppButton appButton in m_vAppBtnList)
            {
                appButton.MoveRight(iCurFocusBtnId, iFocusAppBtnPos, iMoveDistance, moveLeft);
            }
            iCurFocusBtnId--;
            m_detailWindow.AppCommonDetail.Visibility = Visibility.Hidden;
            m_showDetailTimer.IsEnabled = true;
            if (iCurFocusBtnId == 1)
            {
                RightArrowIamge.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Keys seen by the activity hook only restart the close countdown.
        /// </summary>
        public void MainKeyDownHook(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            HandleCloseLauncher();
        }
        /// <summary>
        /// The same step as KeyMoveLeft, for a click on the left arrow image; there is no repeat
        /// check, so the sound plays on every click that moves.
        /// </summary>
        private void MoveLeft()
        {
            if (iCurFocusBtnId != m_vAppBtnList.Count)
            {                
                MoveLefticonSound(); 
            }

            if (iCurFocusBtnId == m_vAppBtnList.Count)
            {
                return;
            }
            
            if (iCurFocusBtnId == 1)
            {
                RightArrowIamge.Visibility = Visibility.Visible;
            }
            double moveLeft = iAppDefNameLength + iFocusBtnAppendLength;
            iMoveDistance -= iCanvasAverageWidth;
            foreach (CAppButton appButton in m_vAppBtnList)
            {
                appButton.MoveLeft(iCurFocusBtnId, iFocusAppBtnPos, iMoveDistance,moveLeft);
            }
            iCurFocusBtnId++;
            m_detailWindow.AppCommonDetail.Visibility = Visibility.Hidden;
            m_showDetailTimer.IsEnabled = true;

            if (iCurFocusBtnId == m_vAppBtnList.Count)
            {
                LeftArrowIamge.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// The step toward id 1 used while InitLauncherButtons runs: it calls MoveRightForInit and
        /// leaves out sound, detail text and arrows. In the normal path m_showDetailTimer does not
        /// exist yet at that point, so this step must not touch it.
        /// </summary>
        private void MoveRightToLocFirBtn()
        {
            if (iCurFocusBtnId == 1)
            {
                return;
            }

            double moveLeft = iAppDefNameLength + iFocusBtnAppendLength;
            iMoveDistance += iCanvasAverageWidth;
            foreach (CAppButton appButton in m_vAppBtnList)
            {
                appButton.MoveRightForInit(iCurFocusBtnId, iFocusAppBtnPos, iMoveDistance, moveLeft);
            }
            iCurFocusBtnId--;
        }
        /// <summary>
        /// The same step as KeyMoveRight, for a click on the right arrow image, with no repeat
        /// check.
        /// </summary>
        private void MoveRight()
        {
            if (iCurFocusBtnId != 1)
            {
                MoveRighticonSound();
            }
            if (iCurFocusBtnId == 1)
            {
                return;
            }
            if (iCurFocusBtnId == m_vAppBtnList.Count)
            {
                LeftArrowIamge.Visibility = Visibility.Visible;
            }
            double moveLeft = iAppDefNameLength + iFocusBtnAppendLength;
            iMoveDistance += iCanvasAverageWidth;
            foreach (CAppButton appButton in m_vAppBtnList)
            {
                appButton.MoveRight(iCurFocusBtnId, iFocusAppBtnPos, iMoveDistance, moveLeft);
            }
            iCurFocusBtnId--;
            m_detailWindow.AppCommonDetail.Visibility = Visibility.Hidden;
            m_showDetailTimer.IsEnabled = true;
            if (iCurFocusBtnId == 1)
            {
                RightArrowIamge.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Undoes the hover cross-fade on the button named by the sender: the hover icon fades out,
        /// and the focused icon on the focused button, or the small icon elsewhere, fades back in.
        /// Only names with index 0 to 8 are matched; any other name falls to default and nothing
        /// changes.
        /// </summary>
        private void MouseLeaveAppBtn(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            String imageName = img.Name;
            switch (imageName)
            {
                // The digit in the name is the list index, so the focus check compares
                // iCurFocusBtnId with that index plus one.
                case "smallImage0":
                case "bigImage0":                   
                    if (iCurFocusBtnId == 1)
                    {
                        m_vAppBtnList[0].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[0].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[0].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[0].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage1":
                case "bigImage1":

                    if (iCurFocusBtnId == 2)
                    {
                        m_vAppBtnList[1].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[1].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[1].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[1].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage2":
                case "bigImage2":
                    if (iCurFocusBtnId == 3)
                    {
                        m_vAppBtnList[2].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[2].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[2].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[2].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage3":
                case "bigImage3":
                    if (iCurFocusBtnId == 4)
                    {
                        m_vAppBtnList[3].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[3].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[3].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[3].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage4":
                case "bigImage4":
                    if (iCurFocusBtnId == 5)
                    {
                        m_vAppBtnList[4].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[4].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[4].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[4].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage5":
                case "bigImage5":
                    if (iCurFocusBtnId == 6)
                    {
                        m_vAppBtnList[5].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[5].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[5].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[5].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    
                    break;
                case "smallImage6":
                case "bigImage6":
                    if (iCurFocusBtnId == 7)
                    {
                        m_vAppBtnList[6].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[6].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[6].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[6].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage7":
                case "bigImage7":
                    if (iCurFocusBtnId == 8)
                    {
                        m_vAppBtnList[7].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[7].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[7].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[7].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage8":
                case "bigImage8":
                    if (iCurFocusBtnId == 9)
                    {
                        m_vAppBtnList[8].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[8].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0); 
                    }
                    else
                    {
                        m_vAppBtnList[8].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[8].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0); 
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Hover cross-fade over a quarter second: the hover icon fades in and the icon normally
        /// shown, the focused icon on the focused button or the small icon elsewhere, fades out.
        /// Names are matched over the same 0 to 8 range as in MouseLeaveAppBtn.
        /// </summary>
        private void MouseEnterAppBtn(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            String imageName = img.Name;
            switch (imageName)
            {
                case "smallImage0":
                case "bigImage0":
                    if (iCurFocusBtnId == 1)
                    {
                        m_vAppBtnList[0].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[0].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[0].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[0].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage1":
                case "bigImage1":
                    if (iCurFocusBtnId == 2)
                    {
                        m_vAppBtnList[1].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[1].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[1].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[1].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage2":
                case "bigImage2":
                    if (iCurFocusBtnId == 3)
                    {
                        m_vAppBtnList[2].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[2].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[2].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[2].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage3":
                case "bigImage3":
                    if (iCurFocusBtnId == 4)
                    {
                        m_vAppBtnList[3].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[3].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0); 
                    }
                    else
                    {
                        m_vAppBtnList[3].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[3].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage4":
                case "bigImage4":
                    if (iCurFocusBtnId == 5)
                    {
                        m_vAppBtnList[4].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[4].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[4].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[4].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage5":
                case "bigImage5":
                    if (iCurFocusBtnId == 6)
                    {
                        m_vAppBtnList[5].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[5].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[5].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[5].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage6":
                case "bigImage6":
                    if (iCurFocusBtnId == 7)
                    {
                        m_vAppBtnList[6].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[6].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[6].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[6].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage7":
                case "bigImage7":
                    if (iCurFocusBtnId == 8)
                    {
                        m_vAppBtnList[7].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[7].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[7].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[7].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                case "smallImage8":
                case "bigImage8":
                    if (iCurFocusBtnId == 9)
                    {
                        m_vAppBtnList[8].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[8].CurrentFocusImage.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    else
                    {
                        m_vAppBtnList[8].BigIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation0To1);
                        m_vAppBtnList[8].SmallIamge.BeginAnimation(Image.OpacityProperty, m_opacityAnimation1To0);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// On release it puts the hover image back on a built-in icon button's BigIamge, replacing
        /// the pressed image set by MouseDownAppBtn. Buttons with their own icons, IconFlag not 0,
        /// keep whatever image they have. The null UriSource check loads an image only if it was
        /// never loaded.
        /// </summary>
        private void MouseUpAppBtn(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            String imageName = img.Name;
            int icurNo;
            switch (imageName)
            {
                case "smallImage0":
                case "bigImage0":
                    if (this.m_vAppBtnList[0].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[0].IconNo;

                        // IconNo is 1-based, so IconNo 1 reads entry 0 of the cache and of
                        // m_vFocusIcon.
                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[0].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                case "smallImage1":
                case "bigImage1":

                    if (this.m_vAppBtnList[1].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[1].IconNo;

                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[1].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                case "smallImage2":
                case "bigImage2":
                    if (this.m_vAppBtnList[2].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[2].IconNo;

                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[2].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                case "smallImage3":
                case "bigImage3":
                    if (this.m_vAppBtnList[3].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[3].IconNo;

                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[3].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                case "smallImage4":
                case "bigImage4":
                    if (this.m_vAppBtnList[4].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[4].IconNo;

                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[4].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                case "smallImage5":
                case "bigImage5":
                    if (this.m_vAppBtnList[5].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[5].IconNo;

                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[5].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                case "smallImage6":
                case "bigImage6":
                    if (this.m_vAppBtnList[6].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[6].IconNo;

                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[6].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                case "smallImage7":
                case "bigImage7":
                    if (this.m_vAppBtnList[7].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[7].IconNo;

                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[7].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                case "smallImage8":
                case "bigImage8":
                    if (this.m_vAppBtnList[8].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[8].IconNo;

                        if (null == m_btImageAppFocus[icurNo - 1].UriSource)
                        {
                            m_btImageAppFocus[icurNo - 1].BeginInit();
                            m_btImageAppFocus[icurNo - 1].UriSource = new Uri(m_vFocusIcon[icurNo - 1]);
                            m_btImageAppFocus[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[8].BigIamge.Source = m_btImageAppFocus[icurNo - 1];
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// On press it shows the pressed image on a built-in icon button's BigIamge. Each pressed
        /// image loads on its first use and is reused from then on, since a BitmapImage cannot be
        /// initialized twice.
        /// </summary>
        private void MouseDownAppBtn(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            String imageName = img.Name;
            int icurNo;
            switch (imageName)
            {
                case "smallImage0":
                case "bigImage0":
                    if (this.m_vAppBtnList[0].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[0].IconNo;
                        if (null==m_btImageAppMouseDown[icurNo-1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[0].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                case "smallImage1":
                case "bigImage1":

                    if (this.m_vAppBtnList[1].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[1].IconNo;
                        if (null == m_btImageAppMouseDown[icurNo - 1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[1].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                case "smallImage2":
                case "bigImage2":
                    if (this.m_vAppBtnList[2].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[2].IconNo;
                        if (null == m_btImageAppMouseDown[icurNo - 1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[2].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                case "smallImage3":
                case "bigImage3":
                    if (this.m_vAppBtnList[3].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[3].IconNo;
                        if (null == m_btImageAppMouseDown[icurNo - 1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[3].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                case "smallImage4":
                case "bigImage4":
                    if (this.m_vAppBtnList[4].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[4].IconNo;
                        if (null == m_btImageAppMouseDown[icurNo - 1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[4].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                case "smallImage5":
                case "bigImage5":
                    if (this.m_vAppBtnList[5].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[5].IconNo;
                        if (null == m_btImageAppMouseDown[icurNo - 1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[5].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                case "smallImage6":
                case "bigImage6":
                    if (this.m_vAppBtnList[6].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[6].IconNo;
                        if (null == m_btImageAppMouseDown[icurNo - 1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[6].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                case "smallImage7":
                case "bigImage7":
                    if (this.m_vAppBtnList[7].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[7].IconNo;

                        if (null == m_btImageAppMouseDown[icurNo - 1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[7].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                case "smallImage8":
                case "bigImage8":
                    if (this.m_vAppBtnList[8].IconFlag == 0)//0 means not extract
                    {
                        icurNo = m_vAppBtnList[8].IconNo;
                        if (null == m_btImageAppMouseDown[icurNo - 1].UriSource)
                        {
                            m_btImageAppMouseDown[icurNo - 1].BeginInit();
                            m_btImageAppMouseDown[icurNo - 1].UriSource = new Uri(m_vMouseDownIcon[icurNo - 1]);
                            m_btImageAppMouseDown[icurNo - 1].EndInit();
                        }
                        m_vAppBtnList[8].BigIamge.Source = m_btImageAppMouseDown[icurNo - 1];
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Launches on left-button press: the start sound plays first, then the clicked button's
        /// path and option go to m_drarorelUtility, the idle exit is blocked and the helper is
        /// signalled. The sound plays even when the name is outside 0 to 8 and nothing launches.
        /// </summary>
        private void MouseAppStart_Click(object sender, EventArgs e)
        {
            StartAppSound();
            Image img = (Image)sender;
            String imageName = img.Name;
            switch (imageName)
            {
                case "smallImage0":
                case "bigImage0":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[0].strAppPath, m_vAppBtnList[0].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                case "smallImage1":
                case "bigImage1":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[1].strAppPath, m_vAppBtnList[1].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                case "smallImage2":
                case "bigImage2":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[2].strAppPath, m_vAppBtnList[2].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                case "smallImage3":
                case "bigImage3":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[3].strAppPath, m_vAppBtnList[3].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                case "smallImage4":
                case "bigImage4":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[4].strAppPath, m_vAppBtnList[4].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                case "smallImage5":
                case "bigImage5":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[5].strAppPath, m_vAppBtnList[5].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                case "smallImage6":
                case "bigImage6":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[6].strAppPath, m_vAppBtnList[6].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                case "smallImage7":
                case "bigImage7":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[7].strAppPath, m_vAppBtnList[7].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                case "smallImage8":
                case "bigImage8":
                    m_drarorelUtility.SetAppPath(m_vAppBtnList[8].strAppPath, m_vAppBtnList[8].strOptionStart);
                    m_bCloseLaunActive = false;
                    m_drarorelUtility.SetEvent();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The left arrow image moves the focus to the next button and resets the right arrow to
        /// its normal image.
        /// </summary>
        private void MoveLeftButton_Click(object sender, EventArgs e)
        {
            
            MoveLeft();
            RightArrowIamge.Source = m_btImageArrowRightNormal;
        }
        /// <summary>
        /// The right arrow image moves the focus to the previous button and resets the left arrow
        /// to its normal image.
        /// </summary>
        private void MoveRightButton_Click(object sender, EventArgs e)
        {
            MoveRight();
            LeftArrowIamge.Source = m_btImageArrowLeftNormal;
        }
        private void LeftButton_Enter(object sender, EventArgs e) 
        {
        }
        private void LeftButton_Leave(object sender, EventArgs e) 
        {
        }
        /// <summary>
        /// Pressed and released arrow images load once, on first use, and stay cached in their
        /// fields.
        /// </summary>
        private void LeftButton_Down(object sender, EventArgs e) 
        {
            if (null == m_btImageArrowLeftDown.UriSource)
            {
                m_btImageArrowLeftDown.BeginInit();
                m_btImageArrowLeftDown.UriSource = new Uri("pack://application:,,/Resource/Icon/arrow_left_mouse_down.png");
                m_btImageArrowLeftDown.EndInit();
            }
            LeftArrowIamge.Source = m_btImageArrowLeftDown;
        }
        private void LeftButton_Up(object sender, EventArgs e) 
        {
            if (null == m_btImageArrowLeftUp.UriSource)
            {
                m_btImageArrowLeftUp.BeginInit();
                m_btImageArrowLeftUp.UriSource = new Uri("pack://application:,,/Resource/Icon/arrow_left_mouse_up.png");
                m_btImageArrowLeftUp.EndInit();
            }
            LeftArrowIamge.Source = m_btImageArrowLeftUp;
        }
        private void RightButton_Enter(object sender, EventArgs e) 
        {
        }
        private void RightButton_Leave(object sender, EventArgs e) 
        {
        }
        private void RightButton_Down(object sender, EventArgs e) 
        {
            if (null == m_btImageArrowRightDown.UriSource)
            {
                m_btImageArrowRightDown.BeginInit();
                m_btImageArrowRightDown.UriSource = new Uri("pack://application:,,/Resource/Icon/arrow_right_mouse_down.png");
                m_btImageArrowRightDown.EndInit();
            }
            RightArrowIamge.Source = m_btImageArrowRightDown;
        }
        private void RightButton_Up(object sender, EventArgs e) 
        {
            if (null == m_btImageArrowRightUp.UriSource)
            {
                m_btImageArrowRightUp.BeginInit();
                m_btImageArrowRightUp.UriSource = new Uri("pack://application:,,/Resource/Icon/arrow_right_mouse_up.png");
                m_btImageArrowRightUp.EndInit();
            }
            RightArrowIamge.Source = m_btImageArrowRightUp;
        }
        /// <summary>
        /// The close button exits through the same path as the idle timer.
        /// </summary>
        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            CloseLauncher();
        }
        /// <summary>
        /// Ends the whole process with the current exit code instead of closing the window, so
        /// window closing events are not part of this path. EndWindowSound blocks for half a second
        /// after starting the close sound, which plays on another thread, so it can be heard before
        /// the exit.
        /// </summary>
        private void CloseLauncher()
        {
            int exitId = Environment.ExitCode;
            EndWindowSound();
            Environment.Exit(exitId);
        }
        /// <summary>
        /// Hover, leave and press images of the close button load once and are swapped on
        /// closeBtnImage_over.
        /// </summary>
        private void CloseBtnMouseOver(object sender, EventArgs e)
        {
            if (null == m_btImageCloseBtnUp.UriSource)
            {
                m_btImageCloseBtnUp.BeginInit();
                m_btImageCloseBtnUp.UriSource = new Uri("pack://application:,,/Resource/Icon/close_mouse_over.png");
                
                m_btImageCloseBtnUp.EndInit();
            }
            closeBtnImage_over.Source = m_btImageCloseBtnUp;
        }
        private void CloseBtnMouseLeave(object sender, EventArgs e)
        {
            if (null == m_btImageCloseBtnOn.UriSource)
            {
                m_btImageCloseBtnOn.BeginInit();
                m_btImageCloseBtnOn.UriSource = new Uri("pack://application:,,/Resource/Icon/close_mouse_on.png");
                m_btImageCloseBtnOn.EndInit();
            }
            closeBtnImage_over.Source = m_btImageCloseBtnOn;
        }
        private void CloseBtnMouseDown(object sender, EventArgs e)
        {
            if (null == m_btImageCloseBtnDown.UriSource)
            {
                m_btImageCloseBtnDown.BeginInit();
                m_btImageCloseBtnDown.UriSource = new Uri("pack://application:,,/Resource/Icon/close_mouse_down.png");
                m_btImageCloseBtnDown.EndInit();
            }
            closeBtnImage_over.Source = m_btImageCloseBtnDown;
        }
        /// <summary>
        /// Mouse activity from the hook shows the close button and restarts its one-second hide
        /// timer, sets arrow visibility by the rule in MainKeyDown, switches both arrows to their
        /// hover images, loaded once, and restarts the close countdown.
        /// </summary>
        private void MainMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_hideCloseBtnTimer.IsEnabled = false;
            closeBtnImage_over.Opacity = 1;
            if (m_vAppBtnList.Count == 0 || 1 == m_vAppBtnList.Count)
            {
                RightArrowIamge.Visibility = Visibility.Hidden;
                LeftArrowIamge.Visibility = Visibility.Hidden;
            }
            else if (iCurFocusBtnId == m_vAppBtnList.Count)
            {
                LeftArrowIamge.Visibility = Visibility.Hidden;
                RightArrowIamge.Visibility = Visibility.Visible;
            }
            else if (iCurFocusBtnId == 1)
            {
                LeftArrowIamge.Visibility = Visibility.Visible;
                RightArrowIamge.Visibility = Visibility.Hidden;
            }
            else
            {
                RightArrowIamge.Visibility = Visibility.Visible;
                LeftArrowIamge.Visibility = Visibility.Visible;
            }
            m_hideCloseBtnTimer.IsEnabled = true;
            if (null == m_btImageArrowLeftOver.UriSource)
            {
                m_btImageArrowLeftOver.BeginInit();
                m_btImageArrowLeftOver.UriSource = new Uri("pack://application:,,/Resource/Icon/arrow_left_mouse_over.png");
                m_btImageArrowLeftOver.EndInit();
            }
            if (null == m_btImageArrowRightOver.UriSource)
            {
                m_btImageArrowRightOver.BeginInit();
                m_btImageArrowRightOver.UriSource = new Uri("pack://application:,,/Resource/Icon/arrow_right_mouse_over.png");
                m_btImageArrowRightOver.EndInit();
            } 
            LeftArrowIamge.Source = m_btImageArrowLeftOver;
            RightArrowIamge.Source = m_btImageArrowRightOver;
            HandleCloseLauncher();
        }
        /// <summary>
        /// Switching the DispatcherTimer off and on again restarts its interval, so the five-second
        /// count begins anew from each call.
        /// </summary>
        private void HandleCloseLauncher()
        {
            m_closeLauncherTimer.IsEnabled = false;
            m_closeLauncherTimer.IsEnabled = true;
        }
        /// <summary>
        /// The detail window is closed together with this one.
        /// </summary>
        private void MainWindowClosed(object sender, EventArgs e)
        {
            m_detailWindow.Close();
        }
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            OnScreenChange();
        }
        /// <summary>
        /// Fits the strip to the primary screen during construction. The pixel scale is multiplied
        /// by 96 / DPI because WPF sizes are in 1/96-inch units: a 1280-pixel screen at 120 DPI
        /// gives 0.6667 * 0.8 = 0.5333. The window takes the full screen width in WPF units, its
        /// height keeps the 150 / 1920 ratio, and MainCanvas, still laid out at 1920, is scaled to
        /// fit.
        /// </summary>
        public void HandleScreenChangeInit(double xscaleRate, double yscaleRate)
        {
            double krate = 1.0;
            int hdc = GetWindowDC(GetDesktopWindow());
            int PIXELSPERINCH = GetDeviceCaps(hdc, 88);   // LOGPIXELSX  
            ReleaseDC(GetDesktopWindow(), hdc);
            krate = 96.0 / PIXELSPERINCH;
            xscaleRate = xscaleRate * krate;
            yscaleRate = yscaleRate * krate;
            this.Width = System.Windows.SystemParameters.FullPrimaryScreenWidth;
            // A width of 1280 gives a height of 1280 * 0.078125 = 100, and dDetailWinMoveHeight
            // becomes the same 100, so the detail window sits right under the strip.
            this.Height = this.Width * iYtoXRate;
            this.BorderThickness = new System.Windows.Thickness(0);
            dDetailWinMoveHeight = this.Width * iYtoXRate;
            // 490 / 1920 of the width: a width of 1280 gives about 326.7.
            dMainWinMoveHeight = this.Width * 490 / iStandardWidth;

            MainCanvas.RenderTransform = new ScaleTransform(xscaleRate, yscaleRate);

            m_detailWindow.HandleScreenChange(xscaleRate, yscaleRate, iYtoXRate_DetailWin);
        }
        /// <summary>
        /// Does the same rescale for display changes after load and also moves the detail window's
        /// Top to two units above the strip's new bottom edge. A zero-length animation is used
        /// because the load-time animation still holds Top, and a plain assignment would be hidden
        /// behind its held value.
        /// </summary>
        public void HandleScreenChange(double xscaleRate, double yscaleRate)
        {
            double krate = 1.0;
            int hdc = GetWindowDC(GetDesktopWindow());
            int PIXELSPERINCH = GetDeviceCaps(hdc, 88);   // LOGPIXELSX  
            ReleaseDC(GetDesktopWindow(), hdc);
            krate = 96.0 / PIXELSPERINCH;
            xscaleRate = xscaleRate * krate;
            yscaleRate = yscaleRate * krate;
            this.Width = System.Windows.SystemParameters.FullPrimaryScreenWidth;
            this.Height = this.Width * iYtoXRate;
            this.BorderThickness = new System.Windows.Thickness(0);
            dDetailWinMoveHeight = this.Width * iYtoXRate;
            dMainWinMoveHeight = this.Width * 490 / iStandardWidth;
          
            MainCanvas.RenderTransform = new ScaleTransform(xscaleRate, yscaleRate);
           
            System.Windows.Media.Animation.DoubleAnimation detailRuningInAni = new System.Windows.Media.Animation.DoubleAnimation(
                                                                                                  dDetailWinMoveHeight - 2,
                                                                                                  new Duration(TimeSpan.FromSeconds(0)));
            m_detailWindow.BeginAnimation(Window.TopProperty, detailRuningInAni);
            m_detailWindow.HandleScreenChange(xscaleRate, yscaleRate, iYtoXRate_DetailWin);
        }
        /// <summary>
        /// Swallows Alt-modified Space, the Alt keys, F10 and Tab before controls see them, so the
        /// system menu, menu activation and focus cycling do not react. SystemKey carries the real
        /// key only when Key is Key.System.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.SystemKey.ToString().Equals("Space")
                || e.SystemKey.ToString().Equals("LeftAlt")
                || e.SystemKey.ToString().Equals("RightAlt")
                || e.SystemKey.ToString().Equals("F10") || e.Key == Key.Tab)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Every WM_APPCOMMAND is marked handled so no later handling in this window acts on it;
        /// the media keys are still read as key events in MainKeyDown. Other messages pass on
        /// untouched.
        /// </summary>
        private IntPtr MessageHookHandler(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_APPCOMMAND)
            {
                handled = true;
            }
            return IntPtr.Zero;
        }
        /// <summary>
        /// Returns true when the named mutex already existed, created by another caller first, and
        /// false when this call created it. The mutex is created without being owned.
        /// </summary>
        private bool JudgeApp(ref Process current)
        {
            bool createNew = false;
            mutexhwd = new Mutex(false, "VRLLauncherthread", out createNew);
            if (!createNew)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Puts the drive of the Program Files folder in front of a drive-less path: with Program
        /// Files on drive D and the input \Tools\a.exe it returns D:\Tools\a.exe, with spaces
        /// trimmed from both ends. Null and a single space come back unchanged.
        /// </summary>
        private string GetFullPath(string strInPath)
        {
            if ((null == strInPath)||(" " == strInPath))
            {
                return strInPath;
            }
            string strProFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string[] strDisk = strProFiles.Split(':');
            
            string strRetPath = strDisk[0];
            strRetPath += ":";
            strRetPath += strInPath.Trim();
            return strRetPath;
  
        }
        /// <summary>
        /// Synthesizes one Alt+Tab: Tab goes down while Alt is held, then both keys are released.
        /// The sleep blocks the UI thread for 50 ms.
        /// </summary>
        private void SendAltTab()
        {
            keybd_event(0x12, 0, 0, 0); //Alt down
            System.Threading.Thread.Sleep(50);
            keybd_event(0x9, 0, 0, 0); // Tab down
            keybd_event(0x12, 0, 0x2, 0);//Alt up
            keybd_event(0x9, 0, 0x2, 0);//Tab up  
        }
        /// <summary>
        /// Players for the WAV files in the Sound folder next to the executable. Play is
        /// asynchronous, so each call returns at once while the sound continues.
        /// </summary>
        System.Media.SoundPlayer initWindowSound = new SoundPlayer(@System.Windows.Forms.Application.StartupPath + @"\Sound\Open.wav");
        System.Media.SoundPlayer endWindowSound = new SoundPlayer(@System.Windows.Forms.Application.StartupPath + @"\Sound\Close.wav");
        System.Media.SoundPlayer startAppSound = new SoundPlayer(@System.Windows.Forms.Application.StartupPath + @"\Sound\Enter.wav");
        System.Media.SoundPlayer moveLeftIconSound = new SoundPlayer(@System.Windows.Forms.Application.StartupPath + @"\Sound\Cur_L.wav");
        System.Media.SoundPlayer moveRightIconSound = new SoundPlayer(@System.Windows.Forms.Application.StartupPath + @"\Sound\Cur_R.wav");
        /// <summary>
        /// Plays the open sound when sound is enabled.
        /// </summary>
        private void InitWindowSound()
        {
            if (m_bVolSet)
            {
                initWindowSound.Play();
            }
        }
        /// <summary>
        /// Waits 500 ms after starting the close sound because CloseLauncher exits the process as
        /// soon as this returns.
        /// </summary>
        private void EndWindowSound()
        {
            if (m_bVolSet)
            {
                endWindowSound.Play();
                Thread.Sleep(500);
            }
        }
        /// <summary>
        /// Plays the launch sound when sound is enabled; both launch paths call it before
        /// signalling m_drarorelUtility.
        /// </summary>
        private void StartAppSound()
        {
           if (m_bVolSet)
            {
                startAppSound.Play();
            }
        }
        /// <summary>
        /// Move sounds are guarded by m_bVolSet like the others, and are played only for steps that
        /// actually move the focus.
        /// </summary>
        private void MoveLefticonSound()
        {
            if (m_bVolSet)
            {
                moveLeftIconSound.Play();
            }
        }
        private void MoveRighticonSound()
        {
            if (m_bVolSet)
            {
                moveRightIconSound.Play();
            }
        }
    }
}
