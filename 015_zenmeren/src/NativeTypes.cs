/// <summary>
/// Native types of the add-in's native half (Module1.cs, not built) and of Windows that managed
/// fields point to. The managed classes only hold and pass on pointers to them, so they stay
/// opaque here.
/// </summary>
internal struct CConflictsList
{
}

internal struct CConflict
{
}

internal struct HWND__
{
}
