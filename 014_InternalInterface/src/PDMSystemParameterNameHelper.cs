/*
 * Maps a system parameter name to the PDMAttrIndex slot that holds the same value, so callers can
 * look up server attributes by parameter name. Fourteen names have a direct mapping, and every
 * other value falls to the default branch.
 */
using System;

namespace InternalInterface
{
    public static class PDMSystemParameterNameHelper
    {
        public static PDMAttrIndex getPDMAttrIndex(PDMSystemParameterName sysParamName)
        {
            switch (sysParamName)
            {
                case PDMSystemParameterName.VALBEZA_PP_REVISION:
                    return PDMAttrIndex.Revision;

                case PDMSystemParameterName.VALBEZA_PP_ITERATION:
                    return PDMAttrIndex.Iteration;

                case PDMSystemParameterName.VALBEZA_PP_VERSION:
                    return PDMAttrIndex.Version;

                case PDMSystemParameterName.VALBEZA_PP_RELEASE_STATE:
                    return PDMAttrIndex.ReleaseState;

                case PDMSystemParameterName.VALBEZA_PP_RELEASED_ON:
                    return PDMAttrIndex.ReleasedOn;

                // Release approval maps to the ValbezaApprovedBy index.
                case PDMSystemParameterName.VALBEZA_PP_RELEASE_APPROVED_BY:
                    return PDMAttrIndex.ValbezaApprovedBy;

                case PDMSystemParameterName.VALBEZA_PP_LOCATION:
                    // Location maps to Path, not to an index named after location.
                    return PDMAttrIndex.Path;

                case PDMSystemParameterName.VALBEZA_PP_CREATED_BY:
                    return PDMAttrIndex.CreatedBy;

                case PDMSystemParameterName.VALBEZA_PP_CREATED_ON:
                    return PDMAttrIndex.CreatedOn;

                // Modifier and modification time map to LastModifier and TimeStamp.
                case PDMSystemParameterName.VALBEZA_PP_MODIFIED_BY:
                    return PDMAttrIndex.LastModifier;

                case PDMSystemParameterName.VALBEZA_PP_MODIFIED_ON:
                    return PDMAttrIndex.TimeStamp;

                case PDMSystemParameterName.VALBEZA_PP_OWNER:
                    return PDMAttrIndex.Owner;

                case PDMSystemParameterName.VALBEZA_PP_SITE:
                    return PDMAttrIndex.Site;

                case PDMSystemParameterName.VALBEZA_COMMON_NAME:
                    return PDMAttrIndex.ValbezaCommonName;

                // Any name without a mapping returns EndServerParameters, so a result equal to
                // that value means no mapping exists.
                default:
                    return PDMAttrIndex.EndServerParameters;
            }
        }
    }
}
