/*
 * A singleton overlay control shown centred over a holder control while the holder's other
 * children are disabled. Assign Holder before showing the overlay. ShowSplash disables the
 * holder's current children, adds itself and tracks size changes. HideSplash re-enables the
 * holder's children and removes itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WifiC4Config.UserControls
{
    public partial class Splash : UserControl
    {
        public Splash()
        {
            InitializeComponent();
            // The control stays hidden until ShowSplash makes it visible.
            this.Visible = false;
        }

        private static Splash _instance;
        private Control _Holder;

        public static Splash Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Splash();
                }
                return _instance;
            }
        }

        public Control Holder
        {
            set
            {
                _Holder = value;
                // The setter recentres at once, which reads the new holder's size.
                Holder_SizeChanged(null, null);
            }
        }

        #region 常用方法


        public void ShowSplash()
        {
            if (_Holder != null)
            {
                // Children are disabled before the overlay is added, so the overlay itself stays
                // enabled.
                foreach (Control cl in _Holder.Controls)
                {
                    cl.Enabled = false;
                }
                // Removing the handler before adding it keeps one subscription when ShowSplash is
                // called repeatedly.
                _Holder.SizeChanged -= Holder_SizeChanged;
                _Holder.SizeChanged += Holder_SizeChanged;
                _Holder.Controls.Add(this);
                this.Enabled = true;
                this.Visible = true;
                this.Show();
                this.BringToFront();
            }
        }

        public void HideSplash()
        {
            if (_Holder != null)
            {
                foreach (Control cl in _Holder.Controls)
                {
                    cl.Enabled = true;
                }
                _Holder.SizeChanged -= Holder_SizeChanged;
                _Holder.Controls.Remove(this);
                this.Visible = false;
            }
        }

        private void Holder_SizeChanged(object sender, EventArgs e)
        {
            // A holder 800 wide with an overlay 300 wide gives Left = 250.
            this.Left = (_Holder.Width - this.Width) / 2;
            this.Top = (_Holder.Height - this.Height) / 2;
        }

        #endregion
    }
}
