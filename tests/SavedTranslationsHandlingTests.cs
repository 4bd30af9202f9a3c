/*
 * Drives the handling through a fresh container per Loaded call, checking what Save, Delete and
 * DeleteAll return, publish and leave for the next load.
 */
using DeepL.Models.Messages.SavedTranslations;
using DeepL.Models.SavedTranslations;

namespace Persistence.Tests;

public class SavedTranslationsHandlingTests : TestFolder
{
    [Fact]
    public void LoadListsWhatWasSavedWithItsByteCount()
    {
        var first = Entry("Hello");
        var second = Entry("Cat");
        var handling = Loaded();
        handling.Save(first);
        handling.Save(second);

        var reloaded = Loaded();
        // Reloaded entries are new objects, so they are compared by their property values.
        Assert.Equivalent(new[] { first, second }, reloaded.SavedTranslations, strict: true);
        // Entry("Hello") estimates 2 × (2 + 5 + 2 + 5) = 28 bytes and Entry("Cat") 2 × (2 + 3 + 2
        // + 3) = 20, so 48 is expected.
        Assert.Equal(first.EstimateSizeInBytes() + second.EstimateSizeInBytes(), reloaded.CurrentByteCount);
    }

    [Fact]
    public void SaveAddsFirstAndMovesAnEditedEntryFirst()
    {
        var handling = Loaded();
        var observed = new List<SavedTranslation>();
        handling.ObserveSaves.Subscribe(observed.Add);
        var first = Entry("Hello");
        var second = Entry("Cat");
        // Shares first's Id, so it equals first and counts as an edit of it.
        var edited = new SavedTranslation(first.Id, "EN", "Hello!", "DE", "Hallo!", null);

        Assert.True(handling.Save(first));
        Assert.True(handling.Save(second));
        Assert.Equal(new[] { second, first }, handling.SavedTranslations);
        Assert.True(handling.Save(edited));

        Assert.Equal(new[] { edited, second }, handling.SavedTranslations);
        // Equal matches by Id alone, so Same checks that the stored object is the edited one, not
        // the older first.
        Assert.Same(edited, handling.SavedTranslations[0]);
        Assert.Equal(new[] { first, second, edited }, observed);
        Assert.Equal(3, Published.OfType<SavedTranslationsSave>().Count());
        Assert.Equivalent(new[] { edited, second }, Loaded().SavedTranslations, strict: true);
    }

    [Fact]
    public void AnEntryBeyondTheLimitsIsRefused()
    {
        var handling = Loaded();
        // Entry puts the text in both source and target, so this estimates 2 × (2 + 26,214,400 + 2
        // + 26,214,400) = 104,857,608 bytes and is refused.
        Assert.False(handling.Save(Entry(new string('x', 26_214_400))));
        for (var i = 0; i < 100; i++)
        {
            Assert.True(handling.Save(Entry("x")));
        }

        var refused = Entry("y");
        // After 100 accepted entries the next one is refused.
        Assert.False(handling.Save(refused));

        // One SavedTranslationsFull per refusal: the oversized entry and the 101st.
        Assert.Equal(2, Published.OfType<SavedTranslationsFull>().Count());
        var reloaded = Loaded();
        Assert.Equal(100, reloaded.SavedTranslations.Count);
        Assert.DoesNotContain(refused, reloaded.SavedTranslations);
    }

    [Fact]
    public void DeleteRemovesTheEntryAndItsBytes()
    {
        var kept = Entry("Hello");
        var deleted = Entry("Cat");
        var handling = Loaded();
        handling.Save(kept);
        handling.Save(deleted);

        Assert.True(handling.Delete(deleted));
        // Deleting an entry that is already gone returns false.
        Assert.False(handling.Delete(deleted));
        Assert.Equal(kept.EstimateSizeInBytes(), handling.CurrentByteCount);
        var reloaded = Loaded();
        Assert.Equal(new[] { kept }, reloaded.SavedTranslations);
        Assert.Equal(kept.EstimateSizeInBytes(), reloaded.CurrentByteCount);
    }

    [Fact]
    public void DeleteAllEmptiesTheStore()
    {
        var handling = Loaded();
        // On an empty store DeleteAll reports false.
        Assert.False(handling.DeleteAll());
        handling.Save(Entry("Hello"));
        handling.Save(Entry("Cat"));

        Assert.True(handling.DeleteAll());
        Assert.Equal(0, handling.CurrentByteCount);
        var reloaded = Loaded();
        Assert.Empty(reloaded.SavedTranslations);
        Assert.Equal(0, reloaded.CurrentByteCount);
    }
}
