/*
 * Holds the plugin's identity constants and one shared Harmony instance keyed by the same GUID.
 */
using HarmonyLib;
namespace SampleCharacterMod
{
    public static class PInfo
    {
        public const string GUID = "author.game.typeofmod.SampleCharacter";
		public const string Name = "SampleCharacterMod";
		public const string version = "1.0.2";
        public static readonly Harmony harmony = new Harmony(GUID);
    }
}
