namespace InternalInterface
{

/// <summary>
/// Differeentiate the packages to select the matching bulk loader service.
/// </summary>
public enum PackageTypes
{
	/// <summary>
	/// As instantiated.
	/// </summary>
	UndefinedPackageType = 0,

	/// <summary>
	/// The IBulkAgentCoordinatorService will handle this package.
	/// </summary>
	DataPackageType = 1 << 14,

	/// <summary>
	/// The IBulkCommandCoordinator service will handle this package.
	/// </summary>
	ControlPackageType = 1 << 15,

	/// <summary>
	/// The package can be selected and retrieved, but it will be handled by the IBulkCommandCoordinator
	/// service.
	/// </summary>
	BulkLoadPackage = ControlPackageType | 1,

	/// <summary>
	/// The package can be selected and retrieved, but it will be handled by the IBulkAgentCoordinator
	/// service.
	/// </summary>
	DataPackage = DataPackageType | 1
}
}
