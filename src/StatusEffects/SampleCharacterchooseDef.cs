/*
 * Builds the configuration for the choose effect from the shared default, listing Spirit as a
 * related effect and enabling the visible count.
 */
using LBoL.Core;
using LBoL.ConfigData;
using System.Collections.Generic;
using LBoLEntitySideloader;
using SampleCharacterMod.StatusEffects;




namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterchooseDef : SampleCharacterStatusEffectTemplate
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
