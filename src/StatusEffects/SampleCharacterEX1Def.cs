/*
 * Supplies the configuration that the extra-turn partner effect's logic is bound to. It is built
 * from the shared default status effect config, with Spirit listed as a related effect and a
 * visible count enabled.
 */
using LBoL.ConfigData;
using System.Collections.Generic;
using LBoL.EntityLib.StatusEffects.ExtraTurn;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Battle.BattleActions;
using LBoLEntitySideloader;
using LBoL.Core.Randoms;
using SampleCharacterMod.StatusEffects;




namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterEX1Def : SampleCharacterStatusEffectTemplate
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
