namespace PageGen { public class WebBrowser : System.Windows.Forms.Form { public System.Windows.Forms.WebBrowser webBrowser1; } }
