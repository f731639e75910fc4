using System.ComponentModel;
using System.Windows.Forms;

namespace PageGen
{
    public partial class AlbumLog : Form
    {
        public ListView listView1;
        private ImageList imageList1;
        private IContainer components;

        public AlbumLog()
        {
            InitializeComponent();
            // Blank placeholders: column images 0 and 1, row images 2 (published) and 3 (changes pending).
            for (int i = 0; i < 4; i++)
                imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // AlbumLog
            // 
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.listView1);
            this.Name = "AlbumLog";
            this.Text = "Album log";
            this.ResumeLayout(false);
        }
    }
}
