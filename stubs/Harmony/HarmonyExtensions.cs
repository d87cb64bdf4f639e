// Stand-in for HarmonyX's Harmony.UnpatchSelf, which Lib.Harmony (the real HarmonyLib used here) lacks.
namespace HarmonyLib
{
    public static class HarmonyExtensions
    {
        /// <summary>Removes every patch made under this instance's Id.</summary>
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}
