/*
 * A Panel that paints itself with double buffering. Both constructors set the same three control
 * styles and then call UpdateStyles. The second constructor first adds the panel to the given
 * container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ActivePen.CorrectionEditor
{
    public class BufferedPanel : Panel
    {
        private IContainer components;

        public BufferedPanel()
        {
            this.InitializeComponent();
            base.DoubleBuffered = true;
            // UserPaint with AllPaintingInWmPaint skips the separate background-erase message, and
            // OptimizedDoubleBuffer draws into an off-screen buffer before showing it, which cuts
            // flicker.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            base.UpdateStyles();
        }

        public BufferedPanel(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            base.DoubleBuffered = true;
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            base.UpdateStyles();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
