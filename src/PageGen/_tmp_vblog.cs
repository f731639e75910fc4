namespace PageGen { public partial class Form1 {
private int create_vblog_page() { return 0; }
} }
