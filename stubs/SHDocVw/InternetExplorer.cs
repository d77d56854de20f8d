// Plain stand-in for Internet Explorer's COM interop (SHDocVw): no browser opens; Navigate writes
// the address it was given to standard output, so a run shows which page would open.
using System;

namespace SHDocVw
{
    public interface IWebBrowser2
    {
        int Width { get; set; }
        int Height { get; set; }
        int Top { get; set; }
        int Left { get; set; }
        bool MenuBar { get; set; }
        int ToolBar { get; set; }
        bool AddressBar { get; set; }
        bool StatusBar { get; set; }
        bool Resizable { get; set; }
        bool Visible { get; set; }
    }

    public class InternetExplorer : IWebBrowser2
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public bool MenuBar { get; set; }
        public int ToolBar { get; set; }
        public bool AddressBar { get; set; }
        public bool StatusBar { get; set; }
        public bool Resizable { get; set; }
        public bool Visible { get; set; }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            Console.WriteLine(URL);
        }
    }
}
