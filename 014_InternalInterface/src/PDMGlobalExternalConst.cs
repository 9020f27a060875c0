/*
 * Pairs each authoring application's display name with a client app name; only the ProE pair
 * differs.
 */
namespace InternalInterface
{

public static class PDMGlobalExternalConst
{
public const string ProE    = "PRO/Engineer";
public const string ProEClientAppName = "ProE";
public const string Mathcad = "Mathcad";
public const string MathcadClientAppName = "Mathcad";
public const string AutoCad = "AutoCad";
public const string AutoCadClientAppName = "AutoCad";
}
}
