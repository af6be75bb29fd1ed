/*
 * Runs the factory-content index and search proxy end to end. Each test writes small Family XML
 * files into its own temporary folder. It builds an index from them through either the interop
 * server classes or the Index class, then queries it through the search interop or the Search
 * class. No test passes the index a location, so all tests share one index. Every test that
 * searches therefore first rebuilds it with overwrite, and the last test deletes it to check
 * searching when there is none.
 */
using System;
using System.IO;
using System.Linq;
using FactoryContentSearchProxy;
using Xunit;

public class FactoryContentSearchTests : IDisposable
{
    /// <summary>
    /// Each test gets a fresh random folder, since xUnit creates a new instance of the class for
    /// every test, and Dispose removes the folder with everything written into it.
    /// </summary>
    readonly string m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public FactoryContentSearchTests()
    {
        Directory.CreateDirectory(m_folder);
    }

    public void Dispose()
    {
        Directory.Delete(m_folder, true);
    }

    string WriteFamily(string name, string id, string displayName, params string[] properties)
    {
        string path = Path.Combine(m_folder, name + ".xml");
        // For properties "A" and "B" this gives <P0>A</P0><P1>B</P1>. Values are inserted
        // unescaped, so no argument may contain < or &.
        string props = string.Concat(properties.Select((p, i) => "<P" + i + ">" + p + "</P" + i + ">"));
        File.WriteAllText(path, "<Family ID=\"" + id + "\"><DisplayName>" + displayName + "</DisplayName><Thumbnail>t.png</Thumbnail>"
            + "<Component>C</Component><Properties>" + props + "</Properties></Family>");
        return path;
    }

    /// <summary>
    /// Overwrites the shared index with just these files. Only opening and closing are asserted,
    /// not the result of each IndexFamily call.
    /// </summary>
    static void Rebuild(params string[] files)
    {
        using (CFactoryContentIndexServerInterop server = new CFactoryContentIndexServerInterop())
        {
            Assert.True(server.OpenIndexServer(true));
            foreach (string file in files)
            {
                server.IndexFamily(file);
            }
            Assert.True(server.CloseIndexServer());
        }
    }

    static string[] Ids(Family[] families)
    {
        // Returns the IDs sorted, so comparisons don't depend on hit order, and turns null into an
        // empty array. Because this hides null, tests that expect no match check the raw result
        // with Assert.Null instead.
        return families == null ? new string[0] : families.Select(f => f.ID).OrderBy(id => id).ToArray();
    }

    [Fact]
    public void IndexedFamiliesAreFoundByAWordOfTheirProperties()
    {
        string pump = WriteFamily("pump", "F1", "Centrifugal Pump", "Stainless-Steel");
        using (CFactoryContentIndexServerInterop server = new CFactoryContentIndexServerInterop())
        {
            Assert.True(server.OpenIndexServer(true));
            Assert.True(server.IndexFamily(pump));
            Assert.True(server.IndexFamily(WriteFamily("valve", "F2", "Gate Valve", "Cast Iron")));
            Assert.True(server.CloseIndexServer());
        }

        // "steel" finds F1 through the hyphenated property "Stainless-Steel", a lower-case key
        // against mixed-case text. F2's properties hold no such word.
        Family[] hits = new CFactoryContentSearchServerInterop().Search("steel");

        Assert.Single(hits);
        Assert.Equal("F1", hits[0].ID);
        Assert.Equal("Centrifugal Pump", hits[0].DisplayName);
        Assert.Equal(pump, hits[0].FilePath);
    }

    [Fact]
    public void SearchMatchesTheStartOfWordsAndGivesNullWhenNothingMatches()
    {
        Rebuild(WriteFamily("pump", "F1", "Centrifugal Pump"), WriteFamily("valve", "F2", "Gate Valve"));
        CFactoryContentSearchServerInterop search = new CFactoryContentSearchServerInterop();

        // "CENTRI" matches the start of "Centrifugal" whatever the case. "rifugal" only occurs
        // inside that word, so nothing matches and the result is null rather than an empty array.
        Assert.Equal(new[] { "F1" }, Ids(search.Search("CENTRI")));
        Assert.Null(search.Search("rifugal"));
    }

    [Fact]
    public void SuggestionsGiveTermsThatStartWithTheKeyAndTheHitsDisplayNames()
    {
        Rebuild(WriteFamily("pump", "F1", "Centrifugal Pump", "Pumping"), WriteFamily("valve", "F2", "Gate Valve"));

        string[] suggestions = new CFactoryContentSearchServerInterop().AutoSuggestion(" Pum ");

        // The key is trimmed to "Pum". The terms starting with it are "pump" and "pumping" in
        // lower case, and the hit F1 adds its display name. Ordinal order puts "C" (67) before "p"
        // (112).
        Assert.Equal(new[] { "Centrifugal Pump", "pump", "pumping" }, suggestions.OrderBy(s => s, StringComparer.Ordinal).ToArray());
        Assert.Null(new CFactoryContentSearchServerInterop().AutoSuggestion("   "));
    }

    [Fact]
    public void ASuggestedDisplayNameIsDroppedWhenItsLowerCaseIsAlreadyATerm()
    {
        Rebuild(WriteFamily("pump", "F1", "Pump"));

        // F1's display name "Pump" lower-cased is the term "pump", so only the term remains.
        Assert.Equal(new[] { "pump" }, new CFactoryContentSearchServerInterop().AutoSuggestion("pump"));
    }

    [Fact]
    public void BeginIndexWhileOpenAndEndIndexWithoutASessionAreRefused()
    {
        Index index = new Index();
        // EndIndex with no open session is refused. A second BeginIndex while one is open is
        // refused, and once EndIndex has succeeded, another EndIndex fails again.
        Assert.False(index.EndIndex());
        Assert.True(index.BeginIndex(true));
        Assert.False(index.BeginIndex(true));
        Assert.True(index.EndIndex());
        Assert.False(index.EndIndex());
    }

    [Fact]
    public void AFileWithoutAFamilyRootOrAMissingFileFailsAndTheRebuildGoesOn()
    {
        string other = Path.Combine(m_folder, "other.xml");
        File.WriteAllText(other, "<Catalog ID=\"X\"><DisplayName>Pump</DisplayName></Catalog>");
        Index index = new Index();
        Assert.True(index.BeginIndex(true));

        // The Catalog file's DisplayName is "Pump", so the later search for "pump" returning only
        // F1 shows that this file was not indexed.
        Assert.False(index.AddIndex(other));
        Assert.False(index.AddIndex(Path.Combine(m_folder, "missing.xml")));
        Assert.True(index.AddIndex(WriteFamily("pump", "F1", "Pump")));
        Assert.True(index.EndIndex());

        Assert.Equal(new[] { "F1" }, Ids(new Search().SearchResult("pump")));
    }

    [Fact]
    public void ARebuildWithOverwriteDropsTheFamiliesIndexedBeforeAndAnAppendKeepsThem()
    {
        Rebuild(WriteFamily("pump", "F1", "Pump"));
        Rebuild(WriteFamily("valve", "F2", "Valve"));

        // The second overwrite rebuild removed F1, so "pump" gives null. BeginIndex(false) below
        // then appends F1 beside F2, and both are found.
        Assert.Null(new Search().SearchResult("pump"));
        Assert.Equal(new[] { "F2" }, Ids(new Search().SearchResult("valve")));

        Index index = new Index();
        Assert.True(index.BeginIndex(false));
        Assert.True(index.AddIndex(WriteFamily("pump", "F1", "Pump")));
        Assert.True(index.EndIndex());
        Assert.Equal(new[] { "F1" }, Ids(new Search().SearchResult("pump")));
        Assert.Equal(new[] { "F2" }, Ids(new Search().SearchResult("valve")));
    }

    [Fact]
    public void AKeyOfSeveralWordsNeedsAllOfThem()
    {
        Rebuild(WriteFamily("pump", "F1", "Acme Pump"), WriteFamily("valve", "F2", "Acme Valve"));

        // "acme-valve" splits into acme and valve, and both must match, so only F2 qualifies.
        // "acme (hose)" also needs "hose", which no family has.
        Assert.Equal(new[] { "F2" }, Ids(new Search().SearchResult("acme-valve")));
        Assert.Equal(new[] { "F1", "F2" }, Ids(new Search().SearchResult("acme")));
        Assert.Null(new Search().SearchResult("acme (hose)"));
    }

    [Fact]
    public void ANonEnglishKeyIsMatchedCharacterByCharacter()
    {
        Rebuild(WriteFamily("pump", "F1", "离心泵"), WriteFamily("valve", "F2", "闸阀"));

        // Every character of the key must occur in a family. Both characters of the first key are
        // in F1's display name. The second key's characters are split between F1 and F2, so
        // nothing matches.
        Assert.Equal(new[] { "F1" }, Ids(new Search().SearchResult("泵心")));
        Assert.Null(new Search().SearchResult("泵阀"));
    }

    [Fact]
    public void SearchingBeforeAnyIndexExistsThrows()
    {
        // Search is expected to throw once this folder under local application data is gone, so
        // the test first deletes it with everything it holds.
        string indexFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "{E8A6AF25-6666-8888-AAAA-4898D689A9EB}");
        if (Directory.Exists(indexFolder))
        {
            Directory.Delete(indexFolder, true);
        }

        Assert.ThrowsAny<Exception>(() => new CFactoryContentSearchServerInterop().Search("pump"));
    }
}
