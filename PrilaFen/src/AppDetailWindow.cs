/*
 * A WPF detail window that can be made click-through with Win32 extended styles and rescaled to
 * the primary screen width. Its close handler ends the whole process, optionally playing a short
 * sound first.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PrilaFen
{
    /// <summary>
    /// AppDetailWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AppDetailWindow : Window
    {
        /// <summary>
        /// When true, DetailWindowClose plays the close sound before the process exits.
        /// </summary>
        private bool m_bIsCloseSound;

        public bool IsCloseSound
        {
            get
            {
                return m_bIsCloseSound;
            }
            set
            {
                m_bIsCloseSound = value;
            }
        }

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int newLong);
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);


        public AppDetailWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ORs the layered and transparent flags into the existing extended style, so mouse input
        /// passes to windows beneath. The interop handle is zero until the native window exists.
        /// </summary>
        public void SetWinClickThrough()
        {
            WindowInteropHelper helper = new WindowInteropHelper(this);
            // GWL_EXSTYLE
            int exStyle = GetWindowLong(helper.Handle, -20);
            SetWindowLong(helper.Handle, /*GWL_EXSTYLE*/-20,
            exStyle | 0x00080000/*WS_EX_LAYERED*/ | 0x00000020 /*WS_EX_TRANSPARENT*/);

        }

        private void DetailWindowClose(object sender, EventArgs e)
        {
            // Reuses the exit code already set, so closing this window does not change it.
            int nExitCode = Environment.ExitCode;

            if (m_bIsCloseSound)
            {
                //BGM Play
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(System.Windows.Forms.Application.StartupPath + "\\Sound\\Close.wav");
                player.Play();
                // Play returns immediately, so this pause lets the sound start before Exit ends
                // the process.
                System.Threading.Thread.Sleep(500);            
            }

            Environment.Exit(nExitCode);
        }

        public void HandleScreenChange(double xscaleRate, double yscaleRate, double ytoxRate)
        {
            Width = SystemParameters.FullPrimaryScreenWidth;
            // Keeps the aspect ratio, e.g. width 1920 × 0.5625 gives height 1080.
            Height = Width * ytoxRate;
            DetailCanvas.RenderTransform = new ScaleTransform(xscaleRate, yscaleRate);
        }

    }
}
