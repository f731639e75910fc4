/*
 * Opens the main window on a fresh settings folder and checks its first-start state; DoEvents lets
 * the queued messages from Show run before the controls are read.
 */
using System.Windows.Forms;
using Xunit;

namespace PageGen.Tests
{
    public class StartTests
    {
        [Fact]
        public void First_start_shows_the_drop_prompt_and_the_Default_theme()
        {
            TestEnv.FreshConfig();
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            Assert.Equal("Drag a directory of image files here", TestEnv.Get<Label>(form, "label7").Text);
            Assert.Equal("Default", TestEnv.Get<ComboBox>(form, "comboBoxTheme").Text);
            Assert.False(TestEnv.Get<Panel>(form, "panelControls").Visible);
            form.Close();
        }
    }
}
