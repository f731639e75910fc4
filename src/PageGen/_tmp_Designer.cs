namespace PageGen { public partial class Form1 { private void InitializeComponent() { throw new System.NotImplementedException(); } } }
