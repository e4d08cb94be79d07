/*
 * Registers two editor object types when the plugin is enabled. SluiceController is backed by
 * SluiceUAD, which reads its pattern, cycle speed and drain speed fields. Sluice carries a key and
 * a direction. SluiceUAD matches Sluice objects to pattern characters by the first character of
 * their key.
 */
using System.Collections.Generic;
using BepInEx;
using Pom;
using RWCustom;
using static Pom.Pom;

namespace Sluices
{
	[BepInPlugin(MOD_ID, "Sluices", "0.1.0")]
    class Plugin : BaseUnityPlugin
    {
		private const string MOD_ID = "solratra.sluices";

		public void OnEnable()
		{
            // Hooks mod init through Extras so the loader runs once; LoadResources currently does
            // nothing.
            On.RainWorld.OnModsInit += Extras.WrapInit(LoadResources);

            List<ManagedField> controllerFields = new List<ManagedField>
            {
                 new StringField("pattern", "AABB", "Cycle Pattern"),
                 new IntegerField("cyclespeed", 1,60, 5, ManagedFieldWithPanel.ControlType.slider, "Cycle Speed"),
                 new FloatField("drainspeed", 0f,1f, 0.8f, 0.05f, ManagedFieldWithPanel.ControlType.arrows, "Drain Speed"),
            };

            RegisterFullyManagedObjectType(controllerFields.ToArray(), typeof(SluiceUAD), "SluiceController", "Sluices");

            List<ManagedField> sluiceFields = new List<ManagedField>
            {
                 new StringField("key", "A", "Identifier (a-zA-Z0-9)"),
                 new IntVector2Field("dir", new IntVector2(0, 1), IntVector2Field.IntVectorReprType.eightdir),
            };

            // Passing no type registers Sluice as a placed marker whose key and position SluiceUAD
            // reads.
            RegisterFullyManagedObjectType(sluiceFields.ToArray(), null, "Sluice", "Sluices");
        }

        private void LoadResources(RainWorld rainWorld) { }
    }
}
