// Stand-in for the outside global mouse and keyboard hook library, which cannot be had here.
// It reports only what passes through this program's own message loop: the WinForms loop
// (Application.AddMessageFilter) and, in the WPF launcher, the WPF loop
// (ComponentDispatcher.ThreadFilterMessage). Both parts compile this one file.
using System;
using System.Windows.Forms;

public class UserActivityHook : IMessageFilter
{
    private const int WM_KEYDOWN = 0x0100;
    private const int WM_SYSKEYDOWN = 0x0104;
    private const int WM_MOUSEMOVE = 0x0200;
    private const int WM_LBUTTONUP = 0x0202;
    private const int WM_RBUTTONUP = 0x0205;
    private const int WM_MBUTTONUP = 0x0208;
    private const int MK_ANYBUTTON = 0x0001 | 0x0002 | 0x0010;

    /// <summary>
    /// Pointer moves with no button held, and every button release, in screen coordinates.
    /// </summary>
    public event MouseEventHandler OnMouseActivity;

    /// <summary>
    /// Key presses.
    /// </summary>
    public event KeyEventHandler KeyDown;

    public UserActivityHook()
    {
        Application.AddMessageFilter(this);
#if WPF
        System.Windows.Interop.ComponentDispatcher.ThreadFilterMessage +=
            delegate(ref System.Windows.Interop.MSG msg, ref bool handled)
            {
                Report(msg.message, msg.wParam);
            };
#endif
    }

    public bool PreFilterMessage(ref Message m)
    {
        Report(m.Msg, m.WParam);
        return false;
    }

    private void Report(int msg, IntPtr wParam)
    {
        MouseButtons button;
        switch (msg)
        {
            case WM_MOUSEMOVE:
                if ((wParam.ToInt64() & MK_ANYBUTTON) != 0)
                {
                    return;
                }
                button = MouseButtons.None;
                break;
            case WM_LBUTTONUP:
                button = MouseButtons.Left;
                break;
            case WM_RBUTTONUP:
                button = MouseButtons.Right;
                break;
            case WM_MBUTTONUP:
                button = MouseButtons.Middle;
                break;
            case WM_KEYDOWN:
            case WM_SYSKEYDOWN:
                if (KeyDown != null)
                {
                    KeyDown(this, new KeyEventArgs((Keys)(int)wParam.ToInt64() | Control.ModifierKeys));
                }
                return;
            default:
                return;
        }
        if (OnMouseActivity != null)
        {
            System.Drawing.Point p = Control.MousePosition;
            OnMouseActivity(this, new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, p.X, p.Y, 0));
        }
    }
}
