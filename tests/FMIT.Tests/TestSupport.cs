[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FMIT.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;

    /// <summary>
    /// Reaches private fields and methods by name.
    /// </summary>
    internal static class Priv
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        /// <summary>
        /// Calls the method of that name whose parameters take the arguments, rethrowing what it
        /// throws.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo method = o.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Select((p, i) => args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            try
            {
                return method.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    /// <summary>
    /// One page for TiffWriter: size, RGB or bilevel, dots per inch (0: no resolution tags) and
    /// the colour of each pixel.
    /// </summary>
    internal sealed class TiffPage
    {
        public readonly int Width, Height, DpiX, DpiY;
        public readonly bool Rgb;
        public readonly Func<int, int, Color> Pixel;

        public TiffPage(int width, int height, bool rgb, int dpiX, int dpiY, Func<int, int, Color> pixel)
        {
            Width = width;
            Height = height;
            Rgb = rgb;
            DpiX = dpiX;
            DpiY = dpiY;
            Pixel = pixel;
        }
    }

    /// <summary>
    /// Writes small uncompressed little-endian TIFF files, one IFD per page, of bilevel (1-bit,
    /// black is zero) or 8-bit-per-sample RGB pages, which libgdiplus cannot write faithfully.
    /// </summary>
    internal static class TiffWriter
    {
        public static void Write(string path, params TiffPage[] pages)
        {
            using (MemoryStream s = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(s))
            {
                w.Write(new byte[] { 0x49, 0x49, 42, 0 });
                long link = s.Position;
                w.Write(0);
                foreach (TiffPage p in pages)
                {
                    int rowBytes = p.Rgb ? p.Width * 3 : (p.Width + 7) / 8;
                    long data = s.Position;
                    for (int y = 0; y < p.Height; y++)
                    {
                        byte[] row = new byte[rowBytes];
                        for (int x = 0; x < p.Width; x++)
                        {
                            Color c = p.Pixel(x, y);
                            if (p.Rgb)
                            {
                                row[x * 3] = c.R;
                                row[x * 3 + 1] = c.G;
                                row[x * 3 + 2] = c.B;
                            }
                            else if (c.GetBrightness() > 0.5f)
                            {
                                row[x / 8] |= (byte)(0x80 >> (x % 8));
                            }
                        }
                        w.Write(row);
                    }
                    long extra = s.Position;
                    w.Write(new byte[] { 8, 0, 8, 0, 8, 0 });
                    foreach (int dpi in new[] { p.DpiX, 1, p.DpiY, 1 })
                    {
                        w.Write(dpi);
                    }
                    List<uint[]> tags = new List<uint[]>
                    {
                        new uint[] { 256, 4, 1, (uint)p.Width },
                        new uint[] { 257, 4, 1, (uint)p.Height },
                        p.Rgb ? new uint[] { 258, 3, 3, (uint)extra } : new uint[] { 258, 3, 1, 1 },
                        new uint[] { 259, 3, 1, 1 },
                        new uint[] { 262, 3, 1, p.Rgb ? 2u : 1u },
                        new uint[] { 273, 4, 1, (uint)data },
                        new uint[] { 277, 3, 1, p.Rgb ? 3u : 1u },
                        new uint[] { 278, 4, 1, (uint)p.Height },
                        new uint[] { 279, 4, 1, (uint)(rowBytes * p.Height) },
                    };
                    if (p.DpiX > 0)
                    {
                        tags.Add(new uint[] { 282, 5, 1, (uint)extra + 6 });
                        tags.Add(new uint[] { 283, 5, 1, (uint)extra + 14 });
                        tags.Add(new uint[] { 296, 3, 1, 2 });
                    }
                    long ifd = s.Position;
                    s.Position = link;
                    w.Write((uint)ifd);
                    s.Position = ifd;
                    w.Write((ushort)tags.Count);
                    foreach (uint[] t in tags)
                    {
                        w.Write((ushort)t[0]);
                        w.Write((ushort)t[1]);
                        w.Write(t[2]);
                        w.Write(t[3]);
                    }
                    link = s.Position;
                    w.Write(0);
                }
                File.WriteAllBytes(path, s.ToArray());
            }
        }
    }

    /// <summary>
    /// A temporary folder for test files, deleted on Dispose.
    /// </summary>
    internal sealed class TempFiles : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "fmit-" + Guid.NewGuid().ToString("N"));

        public TempFiles()
        {
            Directory.CreateDirectory(_folder);
        }

        public string PathOf(string name)
        {
            return Path.Combine(_folder, name);
        }

        public string Tiff(string name, params TiffPage[] pages)
        {
            TiffWriter.Write(PathOf(name), pages);
            return PathOf(name);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }
    }

    /// <summary>
    /// A shown main window with its test files. Open loads a file the way OpenImageIntoView's
    /// thread does, but on the UI thread, where Form1's Invoke calls run inline.
    /// </summary>
    internal sealed class App : IDisposable
    {
        /// <summary>
        /// The usual map page: 1400 x 1200 pixels at 100 dpi, every block inside it, red where
        /// the 8.5 x 11 map area is placed (325, 225, 750, 750) and white elsewhere.
        /// </summary>
        public static readonly TiffPage MapPage = new TiffPage(1400, 1200, true, 100, 100, (x, y) => In(x, y, 325, 225, 750, 750) ? Color.Red : Color.White);

        /// <summary>
        /// Three pages: a bilevel overview, a map page on which the FlatMap scale (650, 625, 100,
        /// 100) is lime, the title block (1200, 1050, 150, 100) blue and the effective date (50,
        /// 675, 75, 50) yellow, and a small bilevel page.
        /// </summary>
        public static readonly TiffPage[] MultiPage =
        {
            new TiffPage(600, 400, false, 100, 100, (x, y) => Color.White),
            new TiffPage(1400, 1200, true, 100, 100, (x, y) => In(x, y, 650, 625, 100, 100) ? Color.Lime : In(x, y, 1200, 1050, 150, 100) ? Color.Blue : In(x, y, 50, 675, 75, 50) ? Color.Yellow : Color.White),
            new TiffPage(300, 200, false, 100, 100, (x, y) => Color.White),
        };

        public readonly Form1 Form = new Form1();
        public readonly TempFiles Files = new TempFiles();

        public App()
        {
            Form.Show();
            Application.DoEvents();
        }

        private static bool In(int x, int y, int left, int top, int width, int height)
        {
            return x >= left && x < left + width && y >= top && y < top + height;
        }

        public T Get<T>(string name)
        {
            return Priv.Get<T>(Form, name);
        }

        public object Call(string name, params object[] args)
        {
            return Priv.Call(Form, name, args);
        }

        /// <summary>
        /// Raises a menu or button handler.
        /// </summary>
        public void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
            Application.DoEvents();
        }

        public void Open(string path)
        {
            typeof(Form1).GetField("CurrentFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, path);
            Get<OpenFileDialog>("openFileDialog1").FileName = path;
            Form.OnLoadImage();
            Application.DoEvents();
        }

        public void Open(params TiffPage[] pages)
        {
            Open(Files.Tiff("map.tif", pages));
        }

        public void Dispose()
        {
            Application.RemoveMessageFilter(Form);
            Form.Dispose();
            Files.Dispose();
        }
    }

    /// <summary>
    /// A window that opened during Modals.Run and its text, its controls' or a message box's.
    /// </summary>
    internal sealed class Opened
    {
        public Form Form;
        public string Text;
    }

    /// <summary>
    /// Runs code that may open modal windows, closing each one from a timer so none is left
    /// waiting, and hands back what opened.
    /// </summary>
    internal static class Modals
    {
        public static List<Opened> Run(Action action)
        {
            List<Opened> opened = new List<Opened>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToList())
                    {
                        FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        opened.Add(new Opened { Form = f, Text = f.Text + "\n" + (message == null ? "" : message.GetValue(f)) + Texts(f) });
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return opened;
        }

        private static string Texts(Control parent)
        {
            return string.Concat(parent.Controls.Cast<Control>().Select(c => "\n" + c.Text + Texts(c)));
        }
    }
}
