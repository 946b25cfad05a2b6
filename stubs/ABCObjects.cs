// Stand-in for PascalABC.NET's ABCObjects unit: the shapes and texts that src/ draws, on Windows Forms.
// Objects are drawn in creation order (as changed by ToFront) when RedrawObjects is called or the
// window repaints. Their members are called from the program's loop and from the window's thread,
// so each one takes the same lock as the painting.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("tests")]

namespace ABCObjects
{
  public static class ABCObjects
  {
    internal static readonly object Sync = new object();
    internal static readonly List<ObjectABC> All = new List<ObjectABC>();

    // objects here are only drawn by RedrawObjects or a repaint of the window: that is the locked mode
    public static void LockDrawingObjects() { }

    public static void RedrawObjects() => GraphABC.GraphABC.Redraw();

    internal static void Draw(Graphics g)
    {
      g.SmoothingMode = SmoothingMode.AntiAlias;
      lock (Sync)
        foreach (ObjectABC o in All)
          if (o.visible) o.Draw(g);
    }
  }

  public abstract class ObjectABC
  {
    internal int left, top, width, height;
    internal Color color;
    internal string text = "";
    internal bool visible = true;

    protected ObjectABC(int x, int y, int w, int h, Color c)
    {
      left = x; top = y; width = w; height = h; color = c;
      lock (ABCObjects.Sync) ABCObjects.All.Add(this);
    }

    public int Left { get { lock (ABCObjects.Sync) return left; } set { lock (ABCObjects.Sync) left = value; } }
    public int Top { get { lock (ABCObjects.Sync) return top; } set { lock (ABCObjects.Sync) top = value; } }
    public Color Color { get { lock (ABCObjects.Sync) return color; } set { lock (ABCObjects.Sync) color = value; } }
    public string Text { get { lock (ABCObjects.Sync) return text; } set { lock (ABCObjects.Sync) text = value; } }
    public bool Visible { get { lock (ABCObjects.Sync) return visible; } set { lock (ABCObjects.Sync) visible = value; } }

    public void MoveTo(int x, int y)
    {
      lock (ABCObjects.Sync) { left = x; top = y; }
    }

    public void ToFront()
    {
      lock (ABCObjects.Sync)
      {
        ABCObjects.All.Remove(this);
        ABCObjects.All.Add(this);
      }
    }

    public virtual bool PtInside(int x, int y)
    {
      lock (ABCObjects.Sync) return x >= left && x <= left + width && y >= top && y <= top + height;
    }

    internal abstract void Draw(Graphics g);
  }

  // a filled shape with a border and a text centred in it
  public abstract class ShapeABC : ObjectABC
  {
    internal Color borderColor = Color.Black, fontColor = Color.Black;
    internal int borderWidth = 1;
    internal double textScale = 0.8;
    internal bool textVisible = true;

    protected ShapeABC(int x, int y, int w, int h, Color c) : base(x, y, w, h, c) { }

    public Color BorderColor { get { lock (ABCObjects.Sync) return borderColor; } set { lock (ABCObjects.Sync) borderColor = value; } }
    public int BorderWidth { get { lock (ABCObjects.Sync) return borderWidth; } set { lock (ABCObjects.Sync) borderWidth = value; } }
    public Color FontColor { get { lock (ABCObjects.Sync) return fontColor; } set { lock (ABCObjects.Sync) fontColor = value; } }
    public double TextScale { get { lock (ABCObjects.Sync) return textScale; } set { lock (ABCObjects.Sync) textScale = value; } }
    public bool TextVisible { get { lock (ABCObjects.Sync) return textVisible; } set { lock (ABCObjects.Sync) textVisible = value; } }

    public int Number
    {
      get { int n; int.TryParse(Text, out n); return n; }
      set { Text = value.ToString(); }
    }

    protected abstract GraphicsPath Outline();

    internal override void Draw(Graphics g)
    {
      using (GraphicsPath p = Outline())
      {
        using (var b = new SolidBrush(color)) g.FillPath(b, p);
        using (var pen = new Pen(borderColor, borderWidth)) g.DrawPath(pen, p);
      }
      if (!textVisible || text.Length == 0) return;
      using (var probe = new Font(FontFamily.GenericSansSerif, 100, GraphicsUnit.Pixel))
      {
        SizeF s = g.MeasureString(text, probe);
        float size = (float)(100 * textScale * Math.Min(width / s.Width, height / s.Height));
        using (var f = new Font(FontFamily.GenericSansSerif, Math.Max(size, 1), GraphicsUnit.Pixel))
        using (var b = new SolidBrush(fontColor))
        {
          var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
          g.DrawString(text, f, b, new RectangleF(left, top, width, height), format);
        }
      }
    }
  }

  public class RectangleABC : ShapeABC
  {
    public RectangleABC(int x, int y, int w, int h, Color c) : base(x, y, w, h, c) { }

    protected override GraphicsPath Outline()
    {
      var p = new GraphicsPath();
      p.AddRectangle(new Rectangle(left, top, width, height));
      return p;
    }
  }

  public class RoundRectABC : ShapeABC
  {
    readonly int radius;

    public RoundRectABC(int x, int y, int w, int h, int r, Color c) : base(x, y, w, h, c) { radius = r; }

    protected override GraphicsPath Outline()
    {
      var p = new GraphicsPath();
      int d = 2 * radius;
      p.AddArc(left, top, d, d, 180, 90);
      p.AddArc(left + width - d, top, d, d, 270, 90);
      p.AddArc(left + width - d, top + height - d, d, d, 0, 90);
      p.AddArc(left, top + height - d, d, d, 90, 90);
      p.CloseFigure();
      return p;
    }

    public override bool PtInside(int x, int y)
    {
      lock (ABCObjects.Sync)
        using (GraphicsPath p = Outline()) return p.IsVisible(x, y);
    }
  }

  // a regular polygon in the box (x - r, y - r, 2r, 2r); Angle turns it clockwise, 0 = a vertex up
  public class RegularPolygonABC : ShapeABC
  {
    readonly int count;
    int angle;

    public RegularPolygonABC(int x, int y, int r, int n, Color c) : base(x - r, y - r, 2 * r, 2 * r, c) { count = n; }

    public int Angle { get { lock (ABCObjects.Sync) return angle; } set { lock (ABCObjects.Sync) angle = value; } }

    protected override GraphicsPath Outline()
    {
      var pts = new PointF[count];
      double r = width / 2.0;
      for (int i = 0; i < count; i++)
      {
        double a = (angle + 360.0 * i / count) * Math.PI / 180;
        pts[i] = new PointF((float)(left + r + r * Math.Sin(a)), (float)(top + r - r * Math.Cos(a)));
      }
      var p = new GraphicsPath();
      p.AddPolygon(pts);
      return p;
    }

    public override bool PtInside(int x, int y)
    {
      lock (ABCObjects.Sync)
        using (GraphicsPath p = Outline()) return p.IsVisible(x, y);
    }
  }

  // a text with its top left at (x, y), in Color, FontSize in points
  public class TextABC : ObjectABC
  {
    int fontSize;

    public TextABC(int x, int y, int size, string s, Color c) : base(x, y, 0, 0, c)
    {
      fontSize = size;
      text = s;
    }

    public int FontSize { get { lock (ABCObjects.Sync) return fontSize; } set { lock (ABCObjects.Sync) fontSize = value; } }

    internal override void Draw(Graphics g)
    {
      using (var f = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Point))
      using (var b = new SolidBrush(color))
      {
        SizeF s = g.MeasureString(text, f);
        width = (int)s.Width;
        height = (int)s.Height;
        g.DrawString(text, f, b, left, top);
      }
    }
  }
}
