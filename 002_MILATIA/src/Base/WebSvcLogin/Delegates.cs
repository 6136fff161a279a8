namespace MILATIA.Base.WebSvcLogin {
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.3053")]
    public delegate void VersionCompletedEventHandler(object sender, VersionCompletedEventArgs e);
}
