/*
 * A fixed-size dialog that shows site-generation settings and writes them back out. load_settings
 * copies a SettingsDescriptor into the inputs, and get_settings reads the inputs back into the
 * same descriptor and saves it to disk. The buttons are public so the calling form can handle
 * their clicks; of the three, only OK sets a dialog result here.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PageGen
{
    public partial class Settings : Form
    {
        private TextBox textBoxSiteWidth;
        private Label label1;
        private TextBox textBoxMainImageWidth;
        private Label label2;
        private TextBox textBoxThumbnailHeight;
        private Label label3;
        private ComboBox comboBoxLightBox;
        private Label label4;
        public CheckBox checkBoxDisplayCaptionsOnLightbox;
        private TextBox textBoxCopyright;
        private Label label5;
        private CheckBox checkBoxUseDateTimeChecks;
        private TextBox textBoxAdminName;
        private Label label6;
        public Button buttonDefaults;
        public Button buttonApply;
        public Button buttonOK;

        public Settings()
        {
            InitializeComponent();
        }

        public void load_settings(SettingsDescriptor settings)
        {
            textBoxSiteWidth.Text = Convert.ToString(settings.DefaultSiteWidth);
            textBoxMainImageWidth.Text = Convert.ToString(settings.MainImageWidth);
            textBoxThumbnailHeight.Text = Convert.ToString(settings.DefaultThumbnailHeight);
            // The list has three items, so LightBox must be 0, 1 or 2 (or -1 for no selection);
            // any other value makes the ComboBox throw ArgumentOutOfRangeException.
            comboBoxLightBox.SelectedIndex = settings.LightBox;
            checkBoxDisplayCaptionsOnLightbox.Checked = settings.LightBoxDisplayCaptions;
            textBoxCopyright.Text = settings.Copyright;
            checkBoxUseDateTimeChecks.Checked = settings.UseDateTimeChecks;
            textBoxAdminName.Text = settings.AdminName;
        }

        /// <summary>
        /// Reads the inputs into settings and writes settings2.txt in the line order
        /// Form1.retrieve_overall_settings reads (lines 4 and 5 are no longer used), and the
        /// admin name into Admin.txt beside it.
        /// </summary>
        public SettingsDescriptor get_settings(SettingsDescriptor settings)
        {
            settings.DefaultSiteWidth = Form1.parse_text_into_number(textBoxSiteWidth.Text, 1200);
            settings.MainImageWidth = Form1.parse_text_into_number(textBoxMainImageWidth.Text, 2000);
            settings.DefaultThumbnailHeight = Form1.parse_text_into_number(textBoxThumbnailHeight.Text, 350);
            // If no item was ever selected, this stores -1, and that -1 is also written to the
            // file.
            settings.LightBox = comboBoxLightBox.SelectedIndex;
            settings.LightBoxDisplayCaptions = checkBoxDisplayCaptionsOnLightbox.Checked;
            settings.Copyright = textBoxCopyright.Text;
            settings.UseDateTimeChecks = checkBoxUseDateTimeChecks.Checked;
            settings.AdminName = textBoxAdminName.Text;
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PhotoPageGen");
            // CreateDirectory does nothing when the folder exists, so the first save on a new
            // profile still succeeds.
            Directory.CreateDirectory(dir);
            // Booleans are written as "True" or "False" by Convert.ToString.
            File.WriteAllLines(Path.Combine(dir, "settings2.txt"), new string[] {
                Convert.ToString(settings.DefaultSiteWidth), Convert.ToString(settings.MainImageWidth),
                Convert.ToString(settings.DefaultThumbnailHeight), "", "", Convert.ToString(settings.LightBox),
                Convert.ToString(settings.LightBoxDisplayCaptions), settings.Copyright,
                Convert.ToString(settings.UseDateTimeChecks), settings.AdminName });
            // Unlike WriteAllLines, WriteAllText adds no trailing newline, so Admin.txt holds only
            // the name.
            File.WriteAllText(Path.Combine(dir, "Admin.txt"), settings.AdminName);
            return settings;
        }

        /// <summary>
        /// Labels sit at x=20 and inputs at x=200, with rows about 28 pixels apart; TabIndex
        /// follows the rows from top to bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxSiteWidth = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxMainImageWidth = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxThumbnailHeight = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxLightBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxDisplayCaptionsOnLightbox = new System.Windows.Forms.CheckBox();
            this.textBoxCopyright = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxUseDateTimeChecks = new System.Windows.Forms.CheckBox();
            this.textBoxAdminName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonDefaults = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Site width (pixels)";
            // 
            // textBoxSiteWidth
            // 
            this.textBoxSiteWidth.Location = new System.Drawing.Point(200, 20);
            this.textBoxSiteWidth.Name = "textBoxSiteWidth";
            this.textBoxSiteWidth.Size = new System.Drawing.Size(200, 20);
            this.textBoxSiteWidth.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label2.Location = new System.Drawing.Point(20, 51);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Main image width (pixels)";
            // 
            // textBoxMainImageWidth
            // 
            this.textBoxMainImageWidth.Location = new System.Drawing.Point(200, 48);
            this.textBoxMainImageWidth.Name = "textBoxMainImageWidth";
            this.textBoxMainImageWidth.Size = new System.Drawing.Size(200, 20);
            this.textBoxMainImageWidth.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label3.Location = new System.Drawing.Point(20, 79);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Thumbnail height (pixels)";
            // 
            // textBoxThumbnailHeight
            // 
            this.textBoxThumbnailHeight.Location = new System.Drawing.Point(200, 76);
            this.textBoxThumbnailHeight.Name = "textBoxThumbnailHeight";
            this.textBoxThumbnailHeight.Size = new System.Drawing.Size(200, 20);
            this.textBoxThumbnailHeight.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label4.Location = new System.Drawing.Point(20, 107);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Clicking a thumbnail opens";
            // 
            // comboBoxLightBox
            // 
            this.comboBoxLightBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLightBox.Items.AddRange(new object[] {
            "Nothing (plain thumbnails)",
            "Lightbox",
            "PhotoSwipe"});
            this.comboBoxLightBox.Location = new System.Drawing.Point(200, 104);
            this.comboBoxLightBox.Name = "comboBoxLightBox";
            this.comboBoxLightBox.Size = new System.Drawing.Size(200, 20);
            this.comboBoxLightBox.TabIndex = 7;
            // 
            // checkBoxDisplayCaptionsOnLightbox
            // 
            this.checkBoxDisplayCaptionsOnLightbox.AutoSize = true;
            this.checkBoxDisplayCaptionsOnLightbox.ForeColor = System.Drawing.Color.DarkKhaki;
            this.checkBoxDisplayCaptionsOnLightbox.Location = new System.Drawing.Point(20, 132);
            this.checkBoxDisplayCaptionsOnLightbox.Name = "checkBoxDisplayCaptionsOnLightbox";
            this.checkBoxDisplayCaptionsOnLightbox.TabIndex = 8;
            this.checkBoxDisplayCaptionsOnLightbox.Text = "Display captions on lightbox";
            this.checkBoxDisplayCaptionsOnLightbox.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label5.Location = new System.Drawing.Point(20, 163);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "Copyright";
            // 
            // textBoxCopyright
            // 
            this.textBoxCopyright.Location = new System.Drawing.Point(200, 160);
            this.textBoxCopyright.Name = "textBoxCopyright";
            this.textBoxCopyright.Size = new System.Drawing.Size(200, 20);
            this.textBoxCopyright.TabIndex = 10;
            // 
            // checkBoxUseDateTimeChecks
            // 
            this.checkBoxUseDateTimeChecks.AutoSize = true;
            this.checkBoxUseDateTimeChecks.ForeColor = System.Drawing.Color.DarkKhaki;
            this.checkBoxUseDateTimeChecks.Location = new System.Drawing.Point(20, 188);
            this.checkBoxUseDateTimeChecks.Name = "checkBoxUseDateTimeChecks";
            this.checkBoxUseDateTimeChecks.TabIndex = 11;
            this.checkBoxUseDateTimeChecks.Text = "Use date/time checks";
            this.checkBoxUseDateTimeChecks.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DarkKhaki;
            this.label6.Location = new System.Drawing.Point(20, 219);
            this.label6.Name = "label6";
            this.label6.TabIndex = 12;
            this.label6.Text = "Admin name";
            // 
            // textBoxAdminName
            // 
            this.textBoxAdminName.Location = new System.Drawing.Point(200, 216);
            this.textBoxAdminName.Name = "textBoxAdminName";
            this.textBoxAdminName.Size = new System.Drawing.Size(200, 20);
            this.textBoxAdminName.TabIndex = 13;
            // 
            // buttonDefaults
            // 
            this.buttonDefaults.Location = new System.Drawing.Point(20, 250);
            this.buttonDefaults.Name = "buttonDefaults";
            this.buttonDefaults.Size = new System.Drawing.Size(75, 23);
            this.buttonDefaults.TabIndex = 14;
            this.buttonDefaults.Text = "Defaults";
            this.buttonDefaults.UseVisualStyleBackColor = true;
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(245, 250);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 15;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(325, 250);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 16;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // Settings
            // 
            this.AcceptButton = this.buttonOK;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(420, 290);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonDefaults);
            this.Controls.Add(this.textBoxAdminName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.checkBoxUseDateTimeChecks);
            this.Controls.Add(this.textBoxCopyright);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.checkBoxDisplayCaptionsOnLightbox);
            this.Controls.Add(this.comboBoxLightBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxThumbnailHeight);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxMainImageWidth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxSiteWidth);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
