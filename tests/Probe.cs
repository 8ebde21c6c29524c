using System;
using System.Windows.Forms;
using Xunit;
namespace Tests {
public class Probe {
  [Fact] public void Runs() {
    Console.WriteLine("HOME=" + Environment.GetEnvironmentVariable("HOME") + " cwd=" + Environment.CurrentDirectory + " startup=" + Application.StartupPath + " base=" + AppDomain.CurrentDomain.BaseDirectory + " thread=" + System.Threading.Thread.CurrentThread.ManagedThreadId);
    var f = new DRAROREL_Setting.MainForm();
    f.Show(); Application.DoEvents();
    Console.WriteLine(f.Text);
    f.Close();
  }
}}
