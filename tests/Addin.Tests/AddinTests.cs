using System;
using MathCadOBVITECClientLib;
using Xunit;
using zenmeren;

// The caches are static and shared, so every test uses keys of its own.
public class AddinTests
{
    [Fact]
    public void FilesCacheKeepsFirstEntryAndLooksPathsUpByCachePath()
    {
        // The first Add for a URL wins: a second Add with another cache path returns false and
        // leaves the first path in place.
        Assert.True(CFilesCache.Add("http://s/f1.xmcd", "/cache/f1"));
        Assert.False(CFilesCache.Add("http://s/f1.xmcd", "/cache/other"));
        Assert.Equal("/cache/f1", CFilesCache.Get("http://s/f1.xmcd"));
        Assert.Equal("http://s/f1.xmcd", CFilesCache.Lookup("/cache/f1"));
        // Lookup matches the cache path case-sensitively, so the same path in capitals finds
        // nothing.
        Assert.Null(CFilesCache.Lookup("/CACHE/F1"));

        // Remove clears both directions, so afterwards neither Get by URL nor Lookup by cache path
        // finds the entry.
        Assert.True(CFilesCache.Remove("http://s/f1.xmcd"));
        Assert.False(CFilesCache.Remove("http://s/f1.xmcd"));
        Assert.Null(CFilesCache.Get("http://s/f1.xmcd"));
        Assert.Null(CFilesCache.Lookup("/cache/f1"));
    }

    [Fact]
    public void DirsCacheKeepsFirstItemsUntilRemoved()
    {
        var items = new[] { new CMathCADItem(new MCItemInfo { Name = "a.xmcd" }) };
        Assert.True(CDirsCache.Add("/d1/", items));
        Assert.False(CDirsCache.Add("/d1/", new CMathCADItem[0]));
        // Get hands back the very array given to the first Add, not a copy.
        Assert.Same(items, CDirsCache.Get("/d1/"));
        Assert.Contains("/d1/", CDirsCache.GetCachedDirs());

        Assert.True(CDirsCache.Remove("/d1/"));
        Assert.False(CDirsCache.Remove("/d1/"));
        Assert.Null(CDirsCache.Get("/d1/"));
    }

    [Theory]
    [InlineData("obvitec://s/a.xmcd", "http://s/a.xmcd")]
    [InlineData("wpps://s/a.xmcd", "https://s/a.xmcd")]
    [InlineData("ftp://s/a.xmcd", "ftp://s/a.xmcd")]
    public void UrlConversionsMapTheAddinSchemesBothWays(string addinUrl, string webUrl)
    {
        // obvitec maps to http and wpps to https, both ways; any other scheme passes through
        // unchanged.
        Assert.Equal(webUrl, Module1.ConvertToCanonicalURL(addinUrl));
        Assert.Equal(addinUrl, Module1.ConvertToWPPURL(webUrl));
    }

    [Fact]
    public void ItemUrlJoinsServerUrlWithoutTrailingSlashToItemPath()
    {
        var item = new CMathCADItem(new MCItemInfo { ServerUrl = "/d/a.xmcd" });
        Assert.Equal("", item.URL);
        item.URL = "http://s/";
        Assert.Equal("http://s/d/a.xmcd", item.URL);
    }

    [Fact]
    public void CallsWithoutSessionThrow()
    {
        using (var communicator = new CAgentCommunicator())
        {
            Assert.Throws<InvalidOperationException>(() => communicator.GetItemInfo("/a.xmcd"));
        }
    }

    [Fact]
    public void ConnectWithoutServiceThrowsAndLeavesCommunicatorUnconnected()
    {
        var communicator = new CAgentCommunicator();
        // A failed Connect leaves the communicator unconnected and not alive, and Disconnect and
        // Dispose can still be called after it.
        Assert.ThrowsAny<Exception>(() => communicator.Connect("obvitec://localhost/", "net.pipe://localhost/AddinTestsNoService"));
        Assert.False(communicator.IsConnected());
        Assert.False(communicator.IsAlive());
        communicator.Disconnect();
        communicator.Dispose();
    }

    [Fact]
    public void ProcessStatusLetsOnlySuccessGoAhead()
    {
        var communicator = new CAgentCommunicator();
        // Only NoError lets the caller go ahead; a lock error carrying a conflict answers false.
        Assert.True(communicator.ProcessStatus(new MCErrorStatus { ErrorType = (int)MCErrorCode.NoError }));
        Assert.False(communicator.ProcessStatus(new MCErrorStatus
        {
            ErrorType = (int)MCErrorCode.LockError,
            Conflicts = new[] { new MCConflict { ConflictCode = (int)MCErrorCode.AlreadyLocked, ModelName = "a.xmcd" } },
        }));
    }

    [Fact]
    public void CommunicatorsCacheDropsCommunicatorThatIsNotAlive()
    {
        var communicator = new CAgentCommunicator();
        Assert.True(CCommunicatorsCache.Add("obvitec://cache-test/", communicator));
        Assert.False(CCommunicatorsCache.Add("obvitec://cache-test/", new CAgentCommunicator()));

        // A communicator that never connected is not alive, so Get drops it and returns null;
        // Remove then finds nothing.
        Assert.Null(CCommunicatorsCache.Get("obvitec://cache-test/"));
        Assert.False(CCommunicatorsCache.Remove("obvitec://cache-test/"));
    }
}
