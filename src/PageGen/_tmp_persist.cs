using System; using System.Windows.Forms;
namespace PageGen { public partial class Form1 {
private int find_index_of_background_combobox_item(string name, bool b) { throw new System.NotImplementedException(); }
private void show_polaroid_controls(bool b) { throw new System.NotImplementedException(); }
private void retrieve_settings(string file, bool main) { throw new System.NotImplementedException(); }
private void save_settings(string file, bool main) { throw new System.NotImplementedException(); }
private void retrieve_window_params() { throw new System.NotImplementedException(); }
private void done() { throw new System.NotImplementedException(); }
private string get_album_name(string path) { throw new System.NotImplementedException(); }
private void retrieve_album_list() { throw new System.NotImplementedException(); }
private void save_album_list() { throw new System.NotImplementedException(); }
private string try_to_recover_publish_data(string album_name, ref string last_published) { throw new System.NotImplementedException(); }
private void listView1_MouseMove(object sender, MouseEventArgs e) { throw new System.NotImplementedException(); }
} }
