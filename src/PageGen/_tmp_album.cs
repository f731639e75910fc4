using System; using System.IO; using System.Collections.Generic; using System.Windows.Forms;
namespace PageGen { public partial class Form1 {
private bool try_quick_open(string dir, bool open_browser, bool browser_only) { throw new System.NotImplementedException(); }
private void open_new_project(string dir) { throw new System.NotImplementedException(); }
private int scan_images(List<FileInfo> files, bool supress_status) { throw new System.NotImplementedException(); }
private void display_image(int i) { throw new System.NotImplementedException(); }
private void done_cleanup() { throw new System.NotImplementedException(); }
private void show_regen_button_if_needed() { throw new System.NotImplementedException(); }
private bool file_current_and_already_processed(string file) { throw new System.NotImplementedException(); }
private void save_exclusions() { throw new System.NotImplementedException(); }
private string format_datetime_string(string date_time, int format) { throw new System.NotImplementedException(); }
private string get_image_description(StreamReader sr, string filename) { throw new System.NotImplementedException(); }
private string get_image_description_update_textbox(int index, bool b) { throw new System.NotImplementedException(); }
private void store_current_caption() { throw new System.NotImplementedException(); }
private void textBoxCaption_GotFocus(object sender, EventArgs e) { throw new System.NotImplementedException(); }
private void textBoxCaption_LostFocus(object sender, EventArgs e) { throw new System.NotImplementedException(); }
private int create_main_page(bool supress_status, bool create_map) { throw new System.NotImplementedException(); }
private void browser_open_refresh(bool target_changed, bool supress_status, bool render_slideshow) { throw new System.NotImplementedException(); }
private void buttonThumbnailPlus_Click(object sender, EventArgs e) { }
private void buttonThumbnailMinus_Click(object sender, EventArgs e) { }
private void buttonFontSizePlus_Click(object sender, EventArgs e) { }
private void buttonFontSizeMinus_Click(object sender, EventArgs e) { }
private void checkBoxSort_CheckedChanged(object sender, EventArgs e) { }
private void buttonSortOrder_Click(object sender, EventArgs e) { }
private void look_control_changed(object sender, EventArgs e) { }
private void panel_Out_DragDrop(object sender, DragEventArgs e) { }
} }
