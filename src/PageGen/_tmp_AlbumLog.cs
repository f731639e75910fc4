namespace PageGen { public class AlbumLog : System.Windows.Forms.Form { public System.Windows.Forms.ListView listView1; } }
