/*
 * Clicking the published-website link label hands published_website_url to the shell to open.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace PageGen
{
    public partial class Form1
    {
        private void linkLabelPublishedWebpage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(published_website_url);
        }
    }
}
