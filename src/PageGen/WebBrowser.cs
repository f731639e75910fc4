// The preview window. Under Mono the System.Windows.Forms.WebBrowser control opens but shows
// nothing (Mono has no browser engine): that control is the renderer, a host; the page itself is
// what the program writes.
using System.Windows.Forms;

namespace PageGen
{
    public partial class WebBrowser : Form
    {
        public System.Windows.Forms.WebBrowser webBrowser1;

        public WebBrowser()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.TabIndex = 0;
            // 
            // WebBrowser
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.webBrowser1);
            this.Name = "WebBrowser";
            this.Text = "Preview";
            this.ResumeLayout(false);
        }
    }
}
