// Stand-in for the Pom library, with what it does in the game when objects are placed and rooms load.
using System;
using System.Collections.Generic;
using RWCustom;

namespace Pom
{
    public static class Pom
    {
        static readonly Dictionary<string, (ManagedField[] fields, Type type)> types = new();

        /// <summary>
        /// The category is dropped here, while Pom uses it to group the object in the editor's
        /// object menu.
        /// </summary>
        public static void RegisterFullyManagedObjectType(ManagedField[] managedFields, Type type, string name, string category)
        {
            types[name] = (managedFields, type);
        }

        public static PlacedObject PlaceObject(Room room, string name)
        {
            PlacedObject placedObject = new() { type = name, data = new ManagedData(types[name].fields) };
            room.roomSettings.placedObjects.Add(placedObject);
            return placedObject;
        }

        public static void LoadRoom(Room room)
        {
            foreach (PlacedObject placedObject in room.roomSettings.placedObjects)
            {
                Type type = types[placedObject.type].type;
                if (type != null)
                    room.AddObject((UpdatableAndDeletable)Activator.CreateInstance(type, room, placedObject));
            }
        }
    }

    public class ManagedData
    {
        readonly Dictionary<string, object> values = new();

        public ManagedData(ManagedField[] fields)
        {
            foreach (ManagedField field in fields)
                values[field.key] = field.defaultValue;
        }

        public T GetValue<T>(string key)
        {
            return (T)values[key];
        }

        // As the editor panel does.
        public void SetValue<T>(string key, T value)
        {
            values[key] = value;
        }
    }

    public abstract class ManagedField
    {
        public readonly string key;
        public readonly object defaultValue;

        protected ManagedField(string key, object defaultValue)
        {
            this.key = key;
            this.defaultValue = defaultValue;
        }
    }

    public static class ManagedFieldWithPanel
    {
        public enum ControlType { slider, arrows }
    }

    public class StringField : ManagedField
    {
        public StringField(string key, string defaultValue, string displayName) : base(key, defaultValue)
        {
        }
    }

    public class IntegerField : ManagedField
    {
        /// <summary>
        /// Min, max, control and display name are dropped in this stub, while Pom keeps them to
        /// build the editor's slider or arrows. Only the key and the default are stored.
        /// </summary>
        public IntegerField(string key, int min, int max, int defaultValue, ManagedFieldWithPanel.ControlType control, string displayName) : base(key, defaultValue)
        {
        }
    }

    public class FloatField : ManagedField
    {
        public FloatField(string key, float min, float max, float defaultValue, float increment, ManagedFieldWithPanel.ControlType control, string displayName) : base(key, defaultValue)
        {
        }
    }

    public class IntVector2Field : ManagedField
    {
        public enum IntVectorReprType { eightdir }

        public IntVector2Field(string key, IntVector2 defaultValue, IntVectorReprType representation) : base(key, defaultValue)
        {
        }
    }
}
