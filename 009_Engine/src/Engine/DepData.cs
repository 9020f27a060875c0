/*
 * Pairs an untyped native tag pointer with a flag that marks the dependency optional.
 */
namespace Engine
{
  internal class DepData
    {
      public unsafe DepData(void *_tag, bool _optional)
        {
          tag = _tag;
          optional = _optional;
        }
      public unsafe void *tag;
      public bool optional;
    }
}
