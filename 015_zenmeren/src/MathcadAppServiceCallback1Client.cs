[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class MathcadAppServiceCallback1Client : System.ServiceModel.ClientBase<IMathcadAppServiceCallback1>
 , IMathcadAppServiceCallback1 {

 public MathcadAppServiceCallback1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress)
 {
 }

 public MathcadAppServiceCallback1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
 {
 }

 public MathcadAppServiceCallback1Client(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
 {
 }

 public MathcadAppServiceCallback1Client(string endpointConfigurationName) : base(endpointConfigurationName)
 {
 }

 public MathcadAppServiceCallback1Client()
 {
 }
 
 public void ModelsModifiedOnServer(MathCadOBVITECClientLib.MCItemInfo[] mcItems, MathCadOBVITECClientLib.MCNotificationReason reason) {
  base.Channel.ModelsModifiedOnServer(mcItems, reason);
 }
}
