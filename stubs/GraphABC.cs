// Stand-in for PascalABC.NET's GraphABC unit: the program's one window, on Windows Forms.
// As in PascalABC, the window runs its message loop on a thread of its own, so that the program's
// main thread may loop for ever while the window paints and delivers the mouse.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GraphABC
{
  public static class GraphABC
  {
    // x and y in client coordinates; the button: 0 none, 1 left, 2 right
    public static Action<int, int, int> OnMouseDown, OnMouseMove, OnMouseUp;

    internal static Color Background = Color.White;
    static readonly Window window = Open();

    sealed class Window : Form
    {
      public Window()
      {
        DoubleBuffered = true;
        ResizeRedraw = true;
        StartPosition = FormStartPosition.Manual;
        MouseDown += (s, e) => GraphABC.OnMouseDown?.Invoke(e.X, e.Y, Button(e.Button));
        MouseMove += (s, e) => GraphABC.OnMouseMove?.Invoke(e.X, e.Y, Button(e.Button));
        MouseUp += (s, e) => GraphABC.OnMouseUp?.Invoke(e.X, e.Y, Button(e.Button));
        FormClosed += (s, e) => Environment.Exit(0);
      }

      protected override void OnPaint(PaintEventArgs e)
      {
        e.Graphics.Clear(Background);
        global::ABCObjects.ABCObjects.Draw(e.Graphics);
      }
    }

    static int Button(MouseButtons b) => (b & MouseButtons.Left) != 0 ? 1 : (b & MouseButtons.Right) != 0 ? 2 : 0;

    static Window Open()
    {
      Window w = null;
      var ready = new ManualResetEvent(false);
      var loop = new Thread(() =>
      {
        w = new Window();
        w.CreateControl();
        ready.Set();
        Application.Run(w);
      });
      loop.IsBackground = true;
      loop.SetApartmentState(ApartmentState.STA);
      loop.Start();
      ready.WaitOne();
      return w;
    }

    static void Do(Action a)
    {
      if (window.InvokeRequired) window.Invoke(a); else a();
    }

    internal static void Redraw() => window.BeginInvoke((Action)window.Invalidate);

    public static Form MainForm() => window;

    public static void SetWindowSize(int w, int h) => Do(() => window.ClientSize = new Size(w, h));

    public static void CenterWindow() => Do(() =>
    {
      Rectangle s = Screen.PrimaryScreen.WorkingArea;
      window.Location = new Point(s.Left + (s.Width - window.Width) / 2, s.Top + (s.Height - window.Height) / 2);
    });

    public static void MaximizeWindow() => Do(() => window.Bounds = Screen.PrimaryScreen.WorkingArea);

    public static int WindowWidth() => window.ClientSize.Width;

    public static int WindowHeight() => window.ClientSize.Height;

    public static void SetWindowTitle(string s) => Do(() => window.Text = s);

    public static void ClearWindow(Color c)
    {
      Background = c;
      Redraw();
    }

    public static Color RGB(int r, int g, int b) => Color.FromArgb(r, g, b);
  }
}
