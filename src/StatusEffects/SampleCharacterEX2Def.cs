/*
 * Builds a status effect configuration from the shared default, naming Spirit as a related effect
 * and enabling the count display.
 */
using LBoL.ConfigData;
using System.Collections.Generic;
using LBoLEntitySideloader;
using SampleCharacterMod.StatusEffects;




namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterEX2Def : SampleCharacterStatusEffectTemplate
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
