// The start: does what the loader, the game and Pom would do for the built mod.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BepInEx;
using Pom;
using static Pom.Pom;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

// The loader: creates each plugin in the mod and enables it.
foreach (Type type in Assembly.Load("Sluices").GetTypes().Where(t => t.IsDefined(typeof(BepInPlugin))))
    type.GetMethod("OnEnable").Invoke(Activator.CreateInstance(type), null);

new RainWorld().OnModsInit();

// A room, placed as a level maker would, then loaded.
Room room = new();
ManagedData controller = (ManagedData)PlaceObject(room, "SluiceController").data;
controller.SetValue("pattern", args[1]);
controller.SetValue("cyclespeed", int.Parse(args[2]));
controller.SetValue("drainspeed", float.Parse(args[3]));
foreach (string[] marker in args.Skip(4).Select(arg => arg.Split('=')))
{
    PlacedObject sluice = PlaceObject(room, "Sluice");
    ((ManagedData)sluice.data).SetValue("key", marker[0]);
    sluice.pos.y = float.Parse(marker[1]);
}
LoadRoom(room);

for (int i = 0; i < int.Parse(args[0]); i++)
{
    room.Update();
    int timer = room.game.world.rainCycle.timer;
    if (timer % 10 == 0)
        Console.WriteLine($"tick {timer}: " + (room.waterObject == null ? "no water" : $"water {room.waterObject.fWaterLevel}"));
}
