using System.ServiceModel;

namespace InternalInterface
{
	/// <summary>
	/// Flag values, so options can be combined bitwise. Zero means no options.
	/// </summary>
	public enum AppSessionOptions
	{
		NoSpecialOptions = 0,
		SupportsMultiActionConflictDialogues = 0x1
	}

  /// <summary>
  /// Per-item audit results. NoError is zero, so a clean item compares equal to 0.
  /// </summary>
  public enum AuditItemStatus
  {
    NoError = 0x00,
    NotLockOwner = 0x01,
    LockMismatch = 0x02,
    ItemDoesNotExist = 0x04,
    ItemAlreadyOnServer = 0x08,
    WrongVersion = 0x16
  };

  /// <summary>
  /// Responses from the audit
  /// </summary>
  public enum AuditStatus
  {
    /// <summary>
    /// No errors found
    /// </summary>
    NoError = 0x00,
    /// <summary>
    /// Errors have been found
    /// </summary>
    ErrorsFound = 0x01,
  }
}
