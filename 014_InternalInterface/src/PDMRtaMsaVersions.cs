/*
 * Lists five outcomes with implicit values zero through four, SAME being zero.
 */
namespace InternalInterface
{

public enum PDMRtaMsaVersions

{
RTA_MSA_VER_SAME,
RTA_MSA_VER_NOTSURE,
RTA_MSA_VER_OTHER,
RTA_MSA_VER_NEEDSUPDATESYMBOLS,
RTA_MSA_VER_NEEDSUPDATESYMBOLS_WITHINST
}
}
