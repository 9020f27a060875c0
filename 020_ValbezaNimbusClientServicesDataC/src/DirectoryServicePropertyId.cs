/*
 * Global-namespace data contract enum of directory service settings, numbered 1 through 5. It has
 * no Flags attribute, so the values are ids, not bits to combine.
 */
using System.Runtime.Serialization;

[DataContract()]
public enum DirectoryServicePropertyId
{
    [EnumMember()]
    DefaultSaveLocation = 0x0001,
    [EnumMember()]
    AllowUploadWithMissingRequiredDependents = 0x0002,
    [EnumMember()]
    DispatchRequestDefinition = 0x0003,
    [EnumMember()]
    AllowMessaging = 0x0004,
    [EnumMember()]
    SiteId = 0x0005,
  
}
