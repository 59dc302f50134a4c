namespace DemoTree.WS_CBD {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    public delegate void saveCBDLogCompletedEventHandler(object sender, saveCBDLogCompletedEventArgs e);
}
