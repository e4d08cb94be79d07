// Stand-in for the BepInEx mod loader: the plugin base class and the attribute it finds plugins by.
using System;

namespace BepInEx
{
    public class BaseUnityPlugin
    {
    }

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }
}
