/*
 * Builds an OnModsInit hook that runs the original init, then the given loader once, logging any
 * exception instead of rethrowing it.
 */
using System;

internal static class Extras
{
	private static bool _initialized;

    public static On.RainWorld.hook_OnModsInit WrapInit(Action<RainWorld> loadResources)
    {
        return delegate (On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {
            orig(self);

            try
            {
                if (!_initialized)
                {
                    // Set before loading, so a loader that throws is not retried.
                    _initialized = true;
                    loadResources(self);
                }
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogException(ex);
            }
        };
    }
}
