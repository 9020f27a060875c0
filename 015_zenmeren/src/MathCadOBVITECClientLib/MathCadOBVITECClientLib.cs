using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MathCadOBVITECClientLib
{
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "MCServerInfo", Namespace = "obvitec.mathcadservices")]
    public struct MCServerInfo : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public string ServerContext { get; set; }

        [DataMember]
        public string ServerName { get; set; }

        [DataMember]
        public string ServerURL { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "MCAuthoringAppInfo", Namespace = "obvitec.mathcadservices")]
    public struct MCAuthoringAppInfo : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public string ApplConnectionString { get; set; }

        [DataMember]
        public string ApplDateCode { get; set; }

        [DataMember]
        public string ApplName { get; set; }

        [DataMember]
        public string ApplPath { get; set; }

        [DataMember]
        public string ApplProcessId { get; set; }

        [DataMember]
        public string ApplVersion { get; set; }

        [DataMember]
        public StringComparison StrComparison { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "MCUserInfo", Namespace = "obvitec.mathcadservices")]
    public struct MCUserInfo : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public string ApplUserId { get; set; }

        [DataMember]
        public string ApplUserPw { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "MCErrorStatus", Namespace = "obvitec.mathcadservices")]
    public class MCErrorStatus : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public MCConflict[] Conflicts { get; set; }

        [DataMember]
        public int ErrorType { get; set; }

        [DataMember]
        public string Message { get; set; }

        public bool Succeed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return ErrorType == 0; }
        }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "MCConflict", Namespace = "obvitec.mathcadservices")]
    public class MCConflict : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public int ConflictCode { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string ModelName { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "MCItemInfo", Namespace = "obvitec.mathcadservices")]
    public class MCItemInfo : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public MCAuthoringApplicationType AuthApplType { get; set; }

        [DataMember]
        public bool ClientLocked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        [DataMember]
        public bool IsFolder
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        [DataMember]
        public bool IsLockOwner
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        [DataMember]
        public bool IsOutDate
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        [DataMember]
        public bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        [DataMember]
        public DateTime LastModification { get; set; }

        [DataMember]
        public string LastModifier { get; set; }

        [DataMember]
        public string LockOwner { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public long PrimaryContentSize { get; set; }

        [DataMember]
        public string ReleaseStatus { get; set; }

        [DataMember]
        public string ServerUrl { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public bool UserLocked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        [DataMember]
        public string Version { get; set; }

        public override string ToString()
        {
            string text = string.Format(
                " Name: {0}; Title: {1}; Path: {2}; ServerUrl: {3}; AuthApplType:{4}; LastModification: {5};",
                Name, Title, Path, ServerUrl, AuthApplType.ToString(), LastModification);
            text += string.Format(
                " LastModifier: {0}; PrimaryContentSize: {1}; Version: {2}; ReleaseStatus: {3}; UserLocked: {4};",
                LastModifier, PrimaryContentSize, Version, ReleaseStatus, UserLocked);
            text += string.Format(
                " ClientLocked: {0}; IsLockOwner: {1}; LockOwner: {2}; IsReadOnly: {3}; IsOutDate: {4}",
                ClientLocked, IsLockOwner, LockOwner, IsReadOnly, IsOutDate);
            return text;
        }
    }
}
