// The namespace of the native engine's types, which std/Wrapper.cs imports; the classes built
// here use none of them.
namespace Hex
{
}
