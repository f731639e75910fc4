using System;
namespace PageGen { public partial class Form1 {
private void create_slideshow_page(int method) { throw new System.NotImplementedException(); }
unsafe private void write_slideshow_header_1(_iobuf* file, int delta_ms) { throw new System.NotImplementedException(); }
unsafe private void write_slideshow_header_2(_iobuf* file, int delta_ms) { throw new System.NotImplementedException(); }
unsafe private void write_slideshow_header_3(_iobuf* file, int delta_ms) { throw new System.NotImplementedException(); }
} }
