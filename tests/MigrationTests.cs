/*
 * Checks that an older JSON file of saved translations moves into the database on first load, and
 * that an unreadable one is kept and logged.
 */
namespace Persistence.Tests;

public class MigrationTests : TestFolder
{
    [Fact]
    public void AnOldFileIsMovedIntoTheDatabaseOnce()
    {
        File.WriteAllText(SavedTranslationsFile, """
            {"Translations":[
              {"SourceLanguage":"EN","SourceText":"Hello","TargetLanguage":"DE","TargetText":"Hallo","Payload":null},
              {"SourceLanguage":"EN","SourceText":"Cat","TargetLanguage":"FR","TargetText":"Chat","Payload":"p"}]}
            """);
        // Sorted because Listed orders its lines; a null payload prints as nothing, leaving a
        // trailing space.
        string[] expected = ["EN Cat FR Chat p", "EN Hello DE Hallo "];

        Assert.Equal(expected, Listed());
        // After the first load the file is gone, and the next load still lists the same two
        // entries, not duplicates.
        Assert.False(File.Exists(SavedTranslationsFile));
        Assert.Equal(expected, Listed());
    }

    [Fact]
    public void AnUnreadableOldFileIsKeptAndLogged()
    {
        File.WriteAllText(SavedTranslationsFile, "not json");

        // The bad file does not block saving, stays on disk, and is reported once through Error.
        Assert.True(Loaded().Save(Entry("Hello")));
        Assert.True(File.Exists(SavedTranslationsFile));
        Assert.Single(Errors);
    }

    private IEnumerable<string> Listed() => Loaded().SavedTranslations
        .Select(e => $"{e.SourceLanguage} {e.SourceText} {e.TargetLanguage} {e.TargetText} {e.Payload}").Order();
}
