using LBoL.ConfigData;

namespace SampleCharacterMod.GunName
{
    public static class GunNameID
    {
        /// <summary>
        /// The name of that gun in the game's gun table, or null when the table lacks the id.
        /// </summary>
        public static string GetGunFromId(this int id)
        {
            return GunConfig.FromId(id)?.Name;
        }
    }
}
