namespace PageGen { public class About : System.Windows.Forms.Form { public System.Windows.Forms.Label labelVersion, labelBuildDate; public System.Windows.Forms.LinkLabel linkLabel1; } }
