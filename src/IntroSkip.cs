/*
 * On startup, registers two preferences, saves them, then starts a coroutine that waits one second
 * and loads the scene named by the MapName preference. Translator turns that friendly name into a
 * scene name first.
 */
using System.Collections;
using MelonLoader;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IntroSkip
{
    public class IntroSkipClass : MelonMod //Inherits the MelonMod class
    {

        public static MelonPreferences_Category IntroSkipSettings;

        public static MelonPreferences_Entry<string> AvailableMapNames;
        public static MelonPreferences_Entry<string> MapName;
        public override void OnApplicationStart() //Runs when the game starts
        {
            IntroSkipSettings = MelonPreferences.CreateCategory("IntroSkipSettings");

            // Lists the names Translator accepts; matching is exact, so the case must match.
            AvailableMapNames = IntroSkipSettings.CreateEntry("Available Map Names (no touchy, case sensitive)", 
                "MainMenu, Sandbox, Stairway, Action, Baths, Kowloon, Market, Rooftop, Basement");

            // Defaults to MainMenu; the Save call writes both entries so users can edit them.
            MapName = IntroSkipSettings.CreateEntry("MapName", "MainMenu");
            MelonPreferences.Save();

            // The value is read once here, so editing MapName later only takes effect on the next
            // launch.
            MelonCoroutines.Start(LoadScene(MapName.Value));
        }

        public IEnumerator LoadScene(string MapName)
        {
            yield return new WaitForSeconds(1); //Wait for the game and other mods to load
            SceneManager.LoadScene(Translator.GetTechnicalName(MapName));
            MelonLogger.Msg("Skipped the calibration sequence to {0}", MapName);
        }
    }

    public class Translator
    {
        public static string GetTechnicalName(string SceneName)
        {
            if (SceneName == "MainMenu")
                return "MainMenu2021";
            if (SceneName == "Sandbox")
                return "EnemyTesting AUGUST";
            if (SceneName == "Stairway")
                return "Stairs Fight";
            if (SceneName == "Action")
                return "Action SEPTEMBER 2021";
            if (SceneName == "Baths")
                return "PoolDay SEPTEMBER 2021";
            if (SceneName == "Kowloon")
                return SceneName;
            if (SceneName == "Market")
                return "Kowloon 2";
            if (SceneName == "Rooftop")
                return "RoofTop Level";
            if (SceneName == "Basement")
                return SceneName;

            // Any unmatched name, such as a typo or different case, loads the main menu scene.
            return "MainMenu2021";
        }
    }
}
