/*
 * Builds the configuration for the count effect from the shared default, with Spirit as a related
 * effect, a visible count and the type set to Special.
 */
using LBoL.Base;
using LBoL.ConfigData;
using System.Collections.Generic;
using System;
using SampleCharacterMod.StatusEffects;
using LBoLEntitySideloader;


namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterCountDef : SampleCharacterStatusEffectTemplate
    {
        public override StatusEffectConfig MakeConfig()
        {
            var c = SampleCharacterStatusEffectTemplate.GetDefaultStatusEffectConfig();
            c.RelativeEffects = new List<string>() { "Spirit" };
            c.HasCount = true;
            c.Type = StatusEffectType.Special;
            return c;
        }
    }
}
