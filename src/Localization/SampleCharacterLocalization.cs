using LBoLEntitySideloader.Resource;

namespace SampleCharacterMod.Localization
{
    /// <summary>
    /// One batch of English texts per kind of entity, each read from its YAML file in Resources.
    /// </summary>
    public static class SampleCharacterLocalization
    {
        public static readonly BatchLocalization CardsBatchLoc = new BatchLocalization(BepinexPlugin.embeddedSource, "CardsEn.yaml");

        public static readonly BatchLocalization UltimateSkillsBatchLoc = new BatchLocalization(BepinexPlugin.embeddedSource, "UltimateSkillsEn.yaml");

        public static readonly BatchLocalization StatusEffectsBatchLoc = new BatchLocalization(BepinexPlugin.embeddedSource, "StatusEffectsEn.yaml");
    }
}
