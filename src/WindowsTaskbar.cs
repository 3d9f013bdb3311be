using System;
using System.Runtime.InteropServices;

namespace GALVOTRO
{
    /// <summary>
    /// The Windows taskbar's state, asked of the shell. Where there is no Windows shell (Mono on
    /// Linux or macOS) there is no taskbar, so it never auto-hides.
    /// </summary>
    public class WindowsTaskbar
    {
        private const uint ABM_GETSTATE = 4;
        private const int ABS_AUTOHIDE = 1;

        public bool AutoHide
        {
            get
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    return false;
                }
                var data = new APPBARDATA { cbSize = Marshal.SizeOf(typeof(APPBARDATA)) };
                return ((int)SHAppBarMessage(ABM_GETSTATE, ref data) & ABS_AUTOHIDE) != 0;
            }
        }

        [DllImport("shell32.dll")]
        private static extern IntPtr SHAppBarMessage(uint message, ref APPBARDATA data);

        [StructLayout(LayoutKind.Sequential)]
        private struct APPBARDATA
        {
            public int cbSize;
            public IntPtr hWnd;
            public uint uCallbackMessage;
            public uint uEdge;
            public int left, top, right, bottom;
            public IntPtr lParam;
        }
    }
}
