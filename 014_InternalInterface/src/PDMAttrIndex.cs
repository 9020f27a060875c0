namespace InternalInterface
{

/// <summary>
/// Each index (save for a few exceptions) is associated with the name of the matching attribute
/// which may be referenced PDMAttrStrings Registry file.
/// </summary>
public enum PDMAttrIndex : long
{
		/// <summary>
		/// Values are fixed numbers that may be exchanged or stored, so changing or reusing one
		/// breaks existing data; add new members with new values.
		/// </summary>
		Path = 1,
		Name = 2,
		Ext = 3,
		LibraryName = 4,

		TimeStamp = 5,

		SubType = 6,

		UnixLocalTime = 7,

		Status = 8,

		LockStatus = 9,

		ConflictMessage = 10,

		StatusString = 11,

		TypeOfLock = 12,

		Title = 13,

		PartNumber = 14,

		Version = 15,

		ReleaseState = 16,

		LastModifier = 17,

		LockedBy = 18,

		Description = 19,

		LockDescription = 20,

		ValbezaCommonName = 21,

		ValbezaApprovedBy = 22,

		MainWindowTitle = 23,

		/// <summary>
		/// Values below this marker sit in the 1 to 23 range; entries from 4001 on start a separate
		/// block.
		/// </summary>
		EndServerParameters = 4000,

		EntryName = 4001,

		MsaVersion = 4002,

	ActionKey = 4003, ActionName = 4004,

		NameExt = 4005,

		/// <summary>
		/// For Mathcad
		/// </summary>
		Valbeza_Modified = 4006,

		AsStoredGenericName = 4007,
		AsStoredName = 4008,
		
		#region Nimbus (Obsolete for Nimbus 2.0)

		/// <summary>
		/// BeginNotEnumMember and EndNotEnumMember (8042) bracket the 8000 block, so new members of
		/// that block belong before the end marker and the marker must move up.
		/// </summary>
		BeginNotEnumMember = 8001,

		ServerUrl = 8002,

		FileGuid = 8003,

		Content = 8004,

		LocalName = 8005,

		Error = 8006,

		PiId = 8007,

		PivId = 8008,

		UserLockGuid = 8009,

		ClientLockGuid = 8010,

		SynchLockGuid = 8011,

		SystemLockGuid = 8012,

		LockingConditionErr = 8013,

		LockingConditionWrn = 8014,

		TableConfig = 8015,

		ParentItemInfo = 8016,

		Dependency = 8017,

		DependencyType = 8018,

		IsRequired = 8019,

	#endregion

		FamilyTable = 8020,

		GenContent = 8021,

		FTVersionId = 8022,

		GenLocalName = 8023,

		GenPiid = 8024,

		GenPiVid = 8025,

		LockedOn = 8026,
		
		PDMData = 8027,

		// Wind Chill 9
		// Application type
		AuthApplType = 8028,

		// Wind Chill 9 ModelChange items
		LastModifierEMail = 8029,
		LockedByEMail = 8030,
		ModelChangeType = 8031,
		ChangeTime = 8032,
		ChangeOwner = 8033,
		ChangeOwnerEMail = 8034,
		PrimaryContentSize = 8035,
		Revision = 8036,
		Iteration = 8037,

		// WC14 - Ver 10 SDK
		LastModifiedByMe = 8038,
		TeamModified = 8039,
		LastChangeInfo = 8040,
		NewLocalName = 8041,
		
		/// <summary>
		/// Keep this one above the highest 8000 block value; it is currently LastChangeInfo's
		/// neighbour NewLocalName plus one.
		/// </summary>
		EndNotEnumMember = 8042
}
}
