/*
 * Builds the configuration that the charging boost effect's logic is bound to. It uses the shared
 * default config plus Spirit as a related effect, a visible count and a Positive type.
 */
using LBoL.Base;
using LBoL.ConfigData;
using System.Collections.Generic;
using System;
using SampleCharacterMod.StatusEffects;
using LBoLEntitySideloader;


namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterC81Def : SampleCharacterStatusEffectTemplate
    {
        public override StatusEffectConfig MakeConfig()
        {
            var c = SampleCharacterStatusEffectTemplate.GetDefaultStatusEffectConfig();
            c.RelativeEffects = new List<string>() { "Spirit" };
            c.HasCount = true;
            c.Type = StatusEffectType.Positive;
            return c;
        }
    }
}
