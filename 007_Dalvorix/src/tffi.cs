// The namespace that IRegion.cs and _i2.cs import; nothing in this part uses a type from it.
namespace tffi
{
}
