// Plays the loader's part on the stand-in host in stubs/: loads the mod, places its entities and
// runs the level, printing the flags that are on each time they change. Script on standard input:
//   <entity id> key=value ...   places an entity from map data
//   wait N                      runs frames until N more seconds of session time have passed
//   enter K                     the player enters the K-th placed entity
using System.Reflection;
using Celeste;
using Celeste.Mod;
using Celeste.Mod.Entities;
using Celeste.Mod.QuariVel;
using Microsoft.Xna.Framework;
using Monocle;

var module = new QuariVelModule();
module._Settings = (EverestModuleSettings)Activator.CreateInstance(module.SettingsType);
module._Session = (EverestModuleSession)Activator.CreateInstance(module.SessionType);
module._SaveData = (EverestModuleSaveData)Activator.CreateInstance(module.SaveDataType);
module.Load();

var level = new Level();
var player = new Player(Vector2.Zero);
var placed = new List<Entity>();
var shown = new HashSet<string>();

void Show(long time)
{
    if (!shown.SetEquals(level.Session.Flags))
    {
        shown = new HashSet<string>(level.Session.Flags);
        Console.WriteLine($"{time / 1e7:0.00}s: {string.Join(",", shown.Order())}");
    }
}

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    if (words[0] == "wait")
    {
        long end = level.Session.Time + (long)(double.Parse(words[1]) * 1e7);
        while (level.Session.Time < end)
        {
            long time = level.Session.Time;
            level.Update();
            Show(time);
        }
    }
    else if (words[0] == "enter")
    {
        ((Trigger)placed[int.Parse(words[1]) - 1]).OnEnter(player);
        Show(level.Session.Time);
    }
    else
    {
        Type type = typeof(QuariVelModule).Assembly.GetTypes()
            .FirstOrDefault(t => t.GetCustomAttribute<CustomEntityAttribute>()?.IDs.Contains(words[0]) == true)
            ?? throw new Exception($"No entity has the id '{words[0]}'.");
        var data = new EntityData { Name = words[0] };
        foreach (string pair in words.Skip(1))
        {
            string[] keyAndValue = pair.Split('=', 2);
            data.Values[keyAndValue[0]] = keyAndValue[1];
        }
        var entity = (Entity)Activator.CreateInstance(type, data, Vector2.Zero);
        level.Add(entity);
        placed.Add(entity);
    }
}
module.Unload();
