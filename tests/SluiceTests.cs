/*
 * Runs the Sluices plugin against the game and Pom stubs under xUnit. LoadRoomWith places a
 * controller and sluice markers and loads the room, and LevelAt steps that room to a rain cycle
 * tick and reads the water level. The tests cover the level moving from marker to marker, the init
 * wrapper's call order and logging, and which markers are left out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pom;
using Sluices;
using Xunit;
using static Pom.Pom;

public class SluiceTests
{
    // The controller keeps its registered defaults but for a given pattern.
    static Room LoadRoomWith(string pattern, params (string key, float height, bool active)[] markers)
    {
        // Has to run before PlaceObject, which looks up the registered fields by name and throws
        // for a name that was never registered.
        new Plugin().OnEnable();
        Room room = new();
        ManagedData controller = (ManagedData)PlaceObject(room, "SluiceController").data;
        if (pattern != null)
            controller.SetValue("pattern", pattern);
        foreach ((string key, float height, bool active) in markers)
        {
            PlacedObject sluice = PlaceObject(room, "Sluice");
            ((ManagedData)sluice.data).SetValue("key", key);
            sluice.pos.y = height;
            sluice.active = active;
        }
        LoadRoom(room);
        return room;
    }

    static float LevelAt(Room room, int tick)
    {
        // Ticks must be asked for in rising order on one room. Once the timer has passed the tick,
        // no update runs, and a room that never got water throws on the read.
        while (room.game.world.rainCycle.timer < tick)
            room.Update();
        return room.waterObject.fWaterLevel;
    }

    [Fact]
    public void ControllerWalksTheWaterThroughTheMarkers()
    {
        Room room = LoadRoomWith(null, ("A", 100, true), ("B", 300, true));

        Assert.Equal(100, LevelAt(room, 99));
        Assert.Equal(200, LevelAt(room, 105), 3);
        Assert.Equal(300, LevelAt(room, 110));
        Assert.Equal(200, LevelAt(room, 205), 3);
        Assert.Equal(100, LevelAt(room, 210));
    }

    [Fact]
    public void InitHookRunsOrigThenLoadResourcesOnceAndLogsWhatItThrows()
    {
        List<string> calls = new();
        StringWriter log = new();
        // The stub's Debug.LogException writes to standard error, so the exception text lands in
        // log.
        Console.SetError(log);
        On.RainWorld.hook_OnModsInit hook = Extras.WrapInit(rainWorld =>
        {
            calls.Add("load");
            throw new InvalidOperationException("load failed");
        });

        hook(rainWorld => calls.Add("orig"), new RainWorld());
        hook(rainWorld => calls.Add("orig"), new RainWorld());

        Assert.Equal(new[] { "orig", "load", "orig" }, calls);
        Assert.Contains("load failed", log.ToString());
    }

    [Fact]
    public void InactiveMarkersAndLettersWithNoMarkerAreLeftOut()
    {
        Room room = LoadRoomWith("AXB", ("A", 100, true), ("X", 500, false), ("B", 300, true));
        Assert.Equal(300, LevelAt(room, 60));

        // B has no marker and A's marker is inactive, so no water is ever added.
        Room dry = LoadRoomWith("AB", ("A", 100, false));
        dry.Update();
        Assert.Null(dry.waterObject);
    }
}
