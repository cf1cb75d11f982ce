// Stand-in for the game, Unity and MelonLoader, with only what the mod calls: it starts the mod
// of each DLL named on its command line, through the DLL's MelonInfo.
using System.Collections;
using System.Reflection;
using MelonLoader;
using Tomlet;
using Tomlet.Models;
using UnityEngine;

foreach (string path in args)
{
    Type type = Assembly.LoadFrom(Path.GetFullPath(path)).GetCustomAttribute<MelonInfoAttribute>().SystemType;
    ((MelonMod)Activator.CreateInstance(type)).OnApplicationStart();
}

namespace MelonLoader
{
    public class MelonInfoAttribute(Type type, string name, string version, string author) : Attribute
    {
        public Type SystemType = type;
    }

    public abstract class MelonMod
    {
        public virtual void OnApplicationStart()
        {
        }
    }

    public static class MelonPreferences
    {
        const string FilePath = "UserData/MelonPreferences.cfg";
        static TomlDocument Document;

        public static MelonPreferences_Category CreateCategory(string identifier)
        {
            Document ??= File.Exists(FilePath) ? TomlParser.ParseFile(FilePath) : TomlDocument.CreateEmpty();
            if (!Document.ContainsKey(identifier))
                Document.PutValue(identifier, new TomlTable());
            return new MelonPreferences_Category(Document.GetSubTable(identifier));
        }

        public static void Save()
        {
            Directory.CreateDirectory("UserData");
            File.WriteAllText(FilePath, Document.SerializedValue);
        }
    }

    public class MelonPreferences_Category(TomlTable table)
    {
        public MelonPreferences_Entry<T> CreateEntry<T>(string identifier, T default_value)
        {
            if (!table.ContainsKey(identifier))
                table.PutValue(identifier, TomletMain.ValueFrom(default_value));
            return new MelonPreferences_Entry<T>(TomletMain.To<T>(table.GetValue(identifier)));
        }
    }

    public record MelonPreferences_Entry<T>(T Value);

    public static class MelonCoroutines
    {
        public static void Start(IEnumerator routine)
        {
            // Runs the whole coroutine on the spot and sleeps the calling thread for each
            // WaitForSeconds, whereas MelonLoader steps a started coroutine once per frame.
            while (routine.MoveNext())
                if (routine.Current is WaitForSeconds wait)
                    Thread.Sleep(TimeSpan.FromSeconds(wait.Seconds));
        }
    }

    public static class MelonLogger
    {
        public static void Msg(string text, params object[] args)
        {
            Console.WriteLine(text, args);
        }
    }
}

namespace UnityEngine
{
    public record WaitForSeconds(float Seconds);
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // Only prints the scene name; Unity would actually load the scene.
            Console.WriteLine("Loaded scene " + sceneName);
        }
    }
}
