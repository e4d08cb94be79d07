/*
 * Drives a room's water level through a repeating sequence of heights taken from the placed Sluice
 * objects. On construction it maps each active Sluice's first key character to that object. It
 * then turns the controller's pattern into the y positions of the matching Sluices, skipping
 * characters with no match. Each update sets the water level from the rain cycle timer.
 */
using System.Collections.Generic;
using Pom;
using static UnityEngine.Mathf;

namespace Sluices
{
	internal class SluiceUAD : UpdatableAndDeletable
    {
        PlacedObject placedObject;
        Dictionary<char, PlacedObject> gates = new();
        List<float> gateLevels = new();
        float cycleSpeed;
        float drainSpeed;

        public SluiceUAD(Room room, PlacedObject placedObject)
        {
            this.placedObject = placedObject;

            for(int i = 0; i < room.roomSettings.placedObjects.Count; i++) 
            {
				if (!room.roomSettings.placedObjects[i].active)
					continue;

                if (room.roomSettings.placedObjects[i].type.ToString() == "Sluice")
                {
                    // Dictionary.Add throws on a repeated first character, and an empty key throws
                    // on [0].
                    gates.Add(((ManagedData)room.roomSettings.placedObjects[i].data).GetValue<string>("key")[0], room.roomSettings.placedObjects[i]);
                }
            }

            string pattern = ((ManagedData)this.placedObject.data).GetValue<string>("pattern");

            for(int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];

                if (gates.ContainsKey(c))
                {
                    gateLevels.Add(gates[c].pos.y);
                }
            }
            
            // Each pattern step lasts cyclespeed × 10 timer ticks, so 5 gives 50.
            cycleSpeed = ((ManagedData)this.placedObject.data).GetValue<int>("cyclespeed") * 10;
			// Stored inverted: a drainspeed of 0.8 gives 0.2, so the level moves only during the
			// first 20% of each step.
			drainSpeed = 1 - ((ManagedData)this.placedObject.data).GetValue<float>("drainspeed");
        }

        public override void Update(bool eu)
        {
            base.Update(eu);

            if (gateLevels.Count == 0)
                return;

            int timer = room.game.world.rainCycle.timer;

            room.AddWater();
            room.waterObject.fWaterLevel = getWaterLevelAt(timer);
        }

        public float getWaterLevelAt(int time)
        {
			int gateIdx = (int)Floor(mod(time, cycleSpeed * gateLevels.Count) / cycleSpeed);
            // With 50-tick steps and drainSpeed 0.2, time 105 is 5 ticks into step 2. That is
            // under 10, so the level is halfway from level 1 toward level 2.
            return mod(time, cycleSpeed) < cycleSpeed * drainSpeed ? SmoothStep(gateLevels[(int)mod(gateIdx - 1, gateLevels.Count)], gateLevels[gateIdx], mod(time, cycleSpeed) / (cycleSpeed * drainSpeed)) : gateLevels[gateIdx];
        }

        /// <summary>
        /// Keeps the result in [0, y), so at step 0 the previous index wraps to the last level.
        /// </summary>
        static float mod(float x, float y)
        {
            float m = x % y;

            return m < 0 ? m + y : m;
        }

    }
}
