using System;

/// <summary>
/// The managed helpers of Module1 that the built classes use. The rest of Module1 (Module1.cs) is
/// the add-in's native half and stays out of the build.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Exceptions go to the trace log as errors, like the add-in's other messages.
    /// </summary>
    internal static void LogException(Exception ex)
    {
        System.Diagnostics.Trace.TraceError(ex.ToString());
    }

    /// <summary>
    /// Maps the add-in's own schemes to web schemes: "obvitec:" becomes "http:" and "wpps:" becomes
    /// "https:". The "obvitec:" test comes first, but "wpps:" does not start with "obvitec:", so the order
    /// does not matter. Any other URL is returned unchanged.
    /// </summary>
    internal static string ConvertToCanonicalURL(string refstrURL)
    {
        if (refstrURL.StartsWith("obvitec:"))
            refstrURL = refstrURL.Replace("obvitec:", Uri.UriSchemeHttp + ":");

        else if (refstrURL.StartsWith("wpps:"))
            refstrURL = refstrURL.Replace("wpps:", Uri.UriSchemeHttps + ":");

        string ret = refstrURL;
        return ret;
    }

    /// <summary>
    /// Reverse of ConvertToCanonicalURL: "http:" becomes "obvitec:" and "https:" becomes "wpps:".
    /// "https:" does not start with "http:", so each URL takes exactly one branch.
    /// </summary>
    internal static string ConvertToWPPURL(string refstrURL)
    {
        string strNew;
        string strOrg = Uri.UriSchemeHttp + ":";
        strNew = null;

        if (refstrURL.StartsWith(strOrg))
            refstrURL = refstrURL.Replace(strOrg, "obvitec:");

        else
        {
            strNew = Uri.UriSchemeHttps + ":";

            if (refstrURL.StartsWith(strNew))
                refstrURL = refstrURL.Replace(strNew, "wpps:");
        }

        string ret = refstrURL;
        return ret;
    }
}
