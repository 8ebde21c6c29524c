/*
 * Starts the WPF app with MainWindow.xaml as its startup window and, in the Startup handler,
 * records whether the only argument is "InitApp" and claims named mutexes to detect another
 * running launcher. If the first mutex is already owned elsewhere, the process kills itself; it
 * first calls the registry helper only when it can claim the second named mutex. Otherwise
 * DisplayManager.DisplayBegin runs before the main window opens.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;


namespace PrilaFen
{
	public class App:Application
	{
		#region windows API
		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "FindWindow")]
		private extern static int FindWindow(string lpClassName, string lpWindowName);

		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostMessage")]
		public static extern int PostMessage(int hwnd, int wMsg, int wParam, int lParam);

		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")]
		public static extern int RegisterWindowMessage(string msgString);
		#endregion
		/// <summary>
		/// Static fields keep the mutexes referenced for the whole process, so the names stay
		/// claimed while this instance runs.
		/// </summary>
		private static Mutex mutex1;
		private static Mutex mutex2;
		private static Mutex mutexhwd;
		private bool isInit = false;
		public bool IsInitial
		{
			get
			{
				return this.isInit;
			}
		}

		[STAThread]
		[DebuggerNonUserCode]
		public static void Main()
		{
			App app = new App();
			app.InitializeComponent();
			app.Run();
		}
		
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			this.StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
		}

		public App()
		{
			// The app exits once the main window closes, even if other windows are open.
			this.ShutdownMode = ShutdownMode.OnMainWindowClose;
			this.Startup += new StartupEventHandler(App_Startup);
		}
		private void App_Startup(object sender, StartupEventArgs e)
		{
			Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
			// Matches only when exactly one argument is given, ignoring case.
			if( e.Args.Length == 1 && e.Args[0].Equals( "InitApp" , StringComparison.CurrentCultureIgnoreCase ) )
			{
				this.isInit = true;
			}

			bool mutexToken1;
			bool mutexToken2;
			bool mutexToken3;
			mutex1 = new Mutex(true, "VRLLaunchermutex1", out mutexToken1);
			mutexhwd = new Mutex(true, "VRLLaunchermutex2", out mutexToken3);
			//Another launcher is already running.
			if (!mutexToken1)
			{
				mutex2 = new Mutex(true, "AVLAUNCHER", out mutexToken2);
				if (!mutexToken2)
				{
					currentProcess.Kill();
					return;
				}
				else
				{
					Cregeditry currentRegistry = new Cregeditry();

					currentRegistry.SetDoubleState(false);
					//close the second client.
					currentProcess.Kill();
					return;
				}
			}
			DisplayManager.DisplayBegin();
		}
	}
}
