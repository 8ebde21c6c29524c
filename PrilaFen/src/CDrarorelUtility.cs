using System.Diagnostics;
using System.IO;
using System.Media;
using System.Threading;

namespace PrilaFen
{
    /// <summary>
    /// Starts the program chosen on the launcher bar. InitApp sets going the worker (CThread) that
    /// waits for the start request; SetAppPath stores the program and its start option; SetEvent
    /// wakes the worker.
    /// </summary>
    internal class CDrarorelUtility
    {
        private CThread m_thread = new CThread();

        /// <summary>
        /// Starts the worker. old receives an earlier launcher process still running, if any.
        /// </summary>
        public void InitApp(ref Process current, ref Process old)
        {
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                {
                    old = process;
                }
            }
            m_thread.Start();
        }

        public void SetAppPath(string strAppPath, string strOption)
        {
            m_thread.SetAppPath(strAppPath, strOption);
        }

        public void SetEvent()
        {
            m_thread.SetEvent();
        }
    }

    /// <summary>
    /// The worker: on the start request it starts the stored program with its option, in the
    /// program's own folder, then ends the launcher (after Sound\Close.wav when IsMainCloseSound is
    /// set), since the main window's idle close no longer runs once a start was requested.
    /// </summary>
    internal class CThread
    {
        public static bool IsMainCloseSound;

        private AutoResetEvent m_startEvent = new AutoResetEvent(false);
        private string m_strAppPath;
        private string m_strOption;

        public void Start()
        {
            Thread thread = new Thread(new ThreadStart(Run));
            thread.IsBackground = true;
            thread.Start();
        }

        public void SetAppPath(string strAppPath, string strOption)
        {
            lock (this)
            {
                m_strAppPath = strAppPath;
                m_strOption = strOption;
            }
        }

        public void SetEvent()
        {
            m_startEvent.Set();
        }

        private void Run()
        {
            m_startEvent.WaitOne();
            ProcessStartInfo startInfo;
            lock (this)
            {
                startInfo = new ProcessStartInfo(m_strAppPath, m_strOption);
                startInfo.WorkingDirectory = Path.GetDirectoryName(m_strAppPath);
            }
            Process.Start(startInfo);
            if (IsMainCloseSound)
            {
                new SoundPlayer(System.Windows.Forms.Application.StartupPath + "\\Sound\\Close.wav").PlaySync();
            }
            System.Environment.Exit(System.Environment.ExitCode);
        }
    }
}
