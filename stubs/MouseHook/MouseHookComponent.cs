// Stand-in for Microsoft.Win32.MouseHookComponent, a global (Windows) mouse hook
// component. There is no global hook here: this one raises MouseMove, with screen
// coordinates, for the mouse moving over the program's own windows, which it sees
// through a message filter of the program's message loop.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.Win32
{
    public delegate void MouseHookEventHandler(object sender, MouseHookEventArgs e);

    public class MouseHookEventArgs : EventArgs
    {
        private readonly int x;
        private readonly int y;

        public MouseHookEventArgs(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>Horizontal screen coordinate of the pointer.</summary>
        public int X { get { return x; } }

        /// <summary>Vertical screen coordinate of the pointer.</summary>
        public int Y { get { return y; } }
    }

    public class MouseHookComponent : Component, IMessageFilter
    {
        private const int WM_MOUSEMOVE = 0x200;

        public event MouseHookEventHandler MouseMove;

        public MouseHookComponent(IContainer container)
        {
            container.Add(this);
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_MOUSEMOVE && MouseMove != null)
            {
                MouseMove(this, new MouseHookEventArgs(Control.MousePosition.X, Control.MousePosition.Y));
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }
    }
}
