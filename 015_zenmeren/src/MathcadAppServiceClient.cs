[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class MathcadAppServiceClient : System.ServiceModel.DuplexClientBase<IMathcadAppService>
 , IMathcadAppService {

 public MathcadAppServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(callbackInstance, binding, remoteAddress)
 {
 }

 public MathcadAppServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress)
 {
 }

 public MathcadAppServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress)
 {
 }

 public MathcadAppServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName)
 {
 }

 public MathcadAppServiceClient(System.ServiceModel.InstanceContext callbackInstance) : base(callbackInstance)
 {
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus Connect(ref System.Guid retId, MathCadOBVITECClientLib.MCServerInfo serverInfo, MathCadOBVITECClientLib.MCAuthoringAppInfo appInfo, MathCadOBVITECClientLib.MCUserInfo userInfo, System.Guid sessionId) {
  return base.Channel.Connect(ref retId, serverInfo, appInfo, userInfo, sessionId);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus Disconnect() {
  return base.Channel.Disconnect();
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus GetAutoNumber(ref string number) {
  return base.Channel.GetAutoNumber(ref number);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus OpenForRead(ref string cachePath, string path, MathCadOBVITECClientLib.MCContentType contentType) {
  return base.Channel.OpenForRead(ref cachePath, path, contentType);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus OpenForWrite(ref string destPath, string modelToSave, MathCadOBVITECClientLib.MCContentType contentType) {
  return base.Channel.OpenForWrite(ref destPath, modelToSave, contentType);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus GetItemInfo(ref MathCadOBVITECClientLib.MCItemInfo info, string url) {
  return base.Channel.GetItemInfo(ref info, url);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus GetItemDependency(ref MathCadOBVITECClientLib.MCItemInfo item, ref MathCadOBVITECClientLib.MCItemInfo[] depList, string path) {
  return base.Channel.GetItemDependency(ref item, ref depList, path);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus GetFolderItems(ref MathCadOBVITECClientLib.MCItemInfo[] outItems, string path) {
  return base.Channel.GetFolderItems(ref outItems, path);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus LibrarySearch(ref MathCadOBVITECClientLib.MCItemInfo appItem, string name) {
  return base.Channel.LibrarySearch(ref appItem, name);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus ModelClosed(MathCadOBVITECClientLib.MCItemInfo[] appItems) {
  return base.Channel.ModelClosed(appItems);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus LockItems(ref MathCadOBVITECClientLib.MCItemInfo[] outItems, MathCadOBVITECClientLib.MCItemInfo[] appItems, MathCadOBVITECClientLib.MCTypeOfLock action) {
  return base.Channel.LockItems(ref outItems, appItems, action);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus UnlockItems(ref MathCadOBVITECClientLib.MCItemInfo[] outItems, MathCadOBVITECClientLib.MCItemInfo[] appItems, MathCadOBVITECClientLib.MCTypeOfLock action) {
  return base.Channel.UnlockItems(ref outItems, appItems, action);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus ReserveNames(ref MathCadOBVITECClientLib.MCItemInfo[] outItems, string[] names) {
  return base.Channel.ReserveNames(ref outItems, names);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus UnreserveNames(ref MathCadOBVITECClientLib.MCItemInfo[] outItems, string[] names) {
  return base.Channel.UnreserveNames(ref outItems, names);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus GetItemsStatus(ref MathCadOBVITECClientLib.MCItemInfo[] outItems, MathCadOBVITECClientLib.MCItemInfo[] appItems, MathCadOBVITECClientLib.MCTypeOfStatus action) {
  return base.Channel.GetItemsStatus(ref outItems, appItems, action);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus SaveItemDependency(MathCadOBVITECClientLib.MCItemInfo model, MathCadOBVITECClientLib.MCItemInfo[] depList) {
  return base.Channel.SaveItemDependency(model, depList);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus SaveModel() {
  return base.Channel.SaveModel();
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus SetAssociation(string childItem, string parentModel) {
  return base.Channel.SetAssociation(childItem, parentModel);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus SetTransactionContext(string path) {
  return base.Channel.SetTransactionContext(path);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus IsInTransaction(ref bool InTrxn, MathCadOBVITECClientLib.MCTransactionTypes type) {
  return base.Channel.IsInTransaction(ref InTrxn, type);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus OpenTransaction(MathCadOBVITECClientLib.MCTransactionTypes txnType) {
  return base.Channel.OpenTransaction(txnType);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus CommitTransaction() {
  return base.Channel.CommitTransaction();
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus AbortTransaction() {
  return base.Channel.AbortTransaction();
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus TestTransaction() {
  return base.Channel.TestTransaction();
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus GetSynchronizationPolicy(ref bool isOnDemand) {
  return base.Channel.GetSynchronizationPolicy(ref isOnDemand);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus SetSynchronizationPolicy([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool isOnDemand) {
  return base.Channel.SetSynchronizationPolicy(isOnDemand);
 }
 
 public MathCadOBVITECClientLib.MCErrorStatus SynchronizeContent() {
  return base.Channel.SynchronizeContent();
 }
}
