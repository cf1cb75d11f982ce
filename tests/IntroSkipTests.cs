/*
 * Checks the mod twice: once by calling the name-to-scene lookup directly, and once by starting it
 * through the stub game with a prepared preferences file, then checking the printed output and the
 * saved file.
 */
using IntroSkip;
using MelonLoader;
using Xunit;

public class IntroSkipTests
{
    /// <summary>
    /// The last row expects lowercase "rooftop" to give the main menu, while "Rooftop" in the
    /// second test gives the roof level.
    /// </summary>
    [Theory]
    [InlineData("MainMenu", "MainMenu2021")]
    [InlineData("Market", "Kowloon 2")]
    [InlineData("rooftop", "MainMenu2021")]
    public void GetTechnicalNameGivesTheScene(string name, string scene)
    {
        Assert.Equal(scene, Translator.GetTechnicalName(name));
    }

    [Fact]
    public void GameStartsTheModWithTheChosenMap()
    {
        // The stub resolves "UserData" from the current directory, so a fresh temporary directory
        // keeps earlier runs out of this test.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Directory.CreateDirectory("UserData");
        File.WriteAllText("UserData/MelonPreferences.cfg", "[IntroSkipSettings]\nMapName = \"Rooftop\"");
        var output = new StringWriter();
        Console.SetOut(output);

        // This runs the stub's top-level code with the mod's assembly path as its only argument.
        typeof(MelonMod).Assembly.EntryPoint.Invoke(null, [new[] { typeof(IntroSkipClass).Assembly.Location }]);

        Assert.Contains("Loaded scene RoofTop Level", output.ToString());
        Assert.Contains("Skipped the calibration sequence to Rooftop", output.ToString());
        string saved = File.ReadAllText("UserData/MelonPreferences.cfg");
        Assert.Contains("MapName = \"Rooftop\"", saved);
        Assert.Contains("Available Map Names", saved);
    }
}
