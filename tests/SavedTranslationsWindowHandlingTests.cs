/*
 * Checks that the window position survives a container restart through the options file and that
 * storing nulls clears it.
 */
using DeepL.Models.SavedTranslations;

namespace Persistence.Tests;

public class SavedTranslationsWindowHandlingTests : TestFolder
{
    [Fact]
    public void ThePositionIsKeptInTheOptionsFile()
    {
        var window = Restart<ISavedTranslationsWindowHandling>();
        // new double?[4] is four nulls: a fresh folder has no position.
        Assert.Equal(new double?[4], Position(window));

        window.SetPosition(10, 20, 300, 400);
        // Restart disposes the old container, so this value is read back from the file.
        window = Restart<ISavedTranslationsWindowHandling>();
        Assert.Equal(new double?[] { 10, 20, 300, 400 }, Position(window));

        window.SetPosition(null, null, null, null);
        Assert.Equal(new double?[4], Position(Restart<ISavedTranslationsWindowHandling>()));
    }

    private static double?[] Position(ISavedTranslationsWindowHandling window)
        => [window.WindowLeft, window.WindowTop, window.WindowWidth, window.WindowHeight];
}
