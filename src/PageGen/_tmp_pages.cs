using System;
namespace PageGen { public partial class Form1 {
private void create_slideshow_page(int method) { throw new System.NotImplementedException(); }
unsafe private void write_slideshow_header_1(_iobuf* file, int delta_ms) { throw new System.NotImplementedException(); }
unsafe private void write_slideshow_header_2(_iobuf* file, int delta_ms) { throw new System.NotImplementedException(); }
unsafe private void write_slideshow_header_3(_iobuf* file, int delta_ms) { throw new System.NotImplementedException(); }
private string page_php_prefix() { return ""; }
private string page_head_extras() { return ""; }
private string page_body_top_extras(bool create_map) { return ""; }
private string picture_cell_extras(int j) { return ""; }
private string title_page_href(int j) { return null; }
private string page_body_end_extras() { return ""; }
private void drop_video_or_url(string text, string csv_path) { }
} }
