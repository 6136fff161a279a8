namespace MILATIA.Base.WebSvcMDM {
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndExternSystemParamsCompletedEventHandler(object sender, GetKndExternSystemParamsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndExternSystemsCompletedEventHandler(object sender, GetKndExternSystemsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndIdentifierCompletedEventHandler(object sender, GetKndIdentifierCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndModuleAddOnsCompletedEventHandler(object sender, GetKndModuleAddOnsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndModuleParamsCompletedEventHandler(object sender, GetKndModuleParamsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndParamsCompletedEventHandler(object sender, GetKndParamsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndUserByIDCompletedEventHandler(object sender, GetKndUserByIDCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndUserCompletedEventHandler(object sender, GetKndUserCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetKndUserFirstFunctionCallCompletedEventHandler(object sender, GetKndUserFirstFunctionCallCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void InitCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void IsAvailableCompletedEventHandler(object sender, IsAvailableCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void IsAvailableExCompletedEventHandler(object sender, IsAvailableExCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void SetKndUserFunctionCallCompletedEventHandler(object sender, SetKndUserFunctionCallCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void VersionCompletedEventHandler(object sender, VersionCompletedEventArgs e);
}
