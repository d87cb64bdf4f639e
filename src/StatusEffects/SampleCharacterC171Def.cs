/*
 * Supplies the configuration for the C171 status effect. It starts from the shared default config,
 * lists Spirit as a related effect and turns on the displayed count.
 */
using LBoL.ConfigData;
using System.Collections.Generic;
using SampleCharacterMod.StatusEffects;
using LBoLEntitySideloader;


namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterC171Def : SampleCharacterStatusEffectTemplate
    {
        public override StatusEffectConfig MakeConfig()
        {
            var c = SampleCharacterStatusEffectTemplate.GetDefaultStatusEffectConfig();
            c.RelativeEffects = new List<string>() { "Spirit" };
            c.HasCount = true;
            return c;
        }
    }
}
