// Stand-in for the game's own assembly and its generated On.* hooks.
using System.Collections.Generic;
using UnityEngine;

public class RainWorld
{
    public void OnModsInit()
    {
        On.RainWorld.Run(this, self => { });
    }
}

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);

        public static event hook_OnModsInit OnModsInit;

        // Each hook's orig runs the one added before it, the first one's the game's own init.
        internal static void Run(global::RainWorld self, orig_OnModsInit orig)
        {
            foreach (hook_OnModsInit hook in OnModsInit?.GetInvocationList() ?? new hook_OnModsInit[0])
            {
                orig_OnModsInit inner = orig;
                orig = rainWorld => hook(inner, rainWorld);
            }
            orig(self);
        }
    }
}

namespace RWCustom
{
    public struct IntVector2
    {
        public int x;
        public int y;

        public IntVector2(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }
}

public class PlacedObject
{
    public string type;
    public object data;
    public Vector2 pos;
    public bool active = true;
}

public class UpdatableAndDeletable
{
    public Room room;

    public virtual void Update(bool eu)
    {
    }
}

public class Room
{
    public RoomSettings roomSettings = new();
    public RainWorldGame game = new();
    public Water waterObject;
    public List<UpdatableAndDeletable> updateList = new();

    public void AddWater()
    {
        if (waterObject == null)
            waterObject = new();
    }

    public void AddObject(UpdatableAndDeletable obj)
    {
        obj.room = this;
        updateList.Add(obj);
    }

    /// <summary>
    /// In this stub each room update also advances the rain cycle timer by one, before the objects
    /// update in list order. In the game the cycle is advanced by the world, not by the room.
    /// </summary>
    public void Update()
    {
        game.world.rainCycle.timer++;
        foreach (UpdatableAndDeletable obj in updateList)
            obj.Update(true);
    }
}

public class RoomSettings
{
    public List<PlacedObject> placedObjects = new();
}

public class RainWorldGame
{
    public World world = new();
}

public class World
{
    public RainCycle rainCycle = new();
}

public class RainCycle
{
    public int timer;
}

public class Water
{
    public float fWaterLevel;
}
