/*
 * Configures a white Skill card that applies SampleCharacterTurnGainSpiritSe to the player at
 * level Value1, which is 30, or 35 when upgraded. The argument list depends on whether the player
 * already has that effect, so the first copy played passes different values from later copies.
 */
using System.Collections.Generic;
using LBoL.Base;
using LBoL.ConfigData;
using SampleCharacterMod.Cards.Template;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.Extensions;
using LBoL.Presentation.UI.ChatterSystem;
using System;
using LBoL.Core.Battle.BattleActions;
using SampleCharacterMod.StatusEffects;
using LBoL.Core;
using LBoL.Core.Units;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Battle;
using LBoL.Core.StatusEffects;

namespace SampleCharacterMod.Cards
{
	public sealed class SampleCharacterHealDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = GetCardDefaultConfig();
            c.Colors = new List<ManaColor>() { ManaColor.White };
            c.Cost = new ManaGroup() { White = 1, Any = 1 };
            c.Rarity = Rarity.Uncommon;
            c.Type = CardType.Skill;
            c.TargetType = TargetType.Self;
            c.Value1 = 30;
            c.UpgradedValue1 = 35;
            c.Value2 = 10;
            // Value2 is passed only on the first application; upgrading lowers it from 10 to 5.
            c.UpgradedValue2 = 5;
            c.Keywords = Keyword.Accuracy;
            c.UpgradedKeywords = Keyword.Accuracy;
            c.Illustrator = "";
            c.Index = CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterHealDef))]
    public sealed class SampleCharacterHeal : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            var se = Battle.Player.GetStatusEffect<SampleCharacterTurnGainSpiritSe>();
            // Looked up before applying, because this check decides whether Value2 goes into the
            // fourth argument.
            if (se != null)
            {
                // When the effect is already present, this adds Value1 as level and passes 0 where
                // the first application passed Value2.
                yield return new ApplyStatusEffectAction<SampleCharacterTurnGainSpiritSe>(Battle.Player, this.Value1, 0, 0, 0, 0.2f);
            }
            else
            {
                // When the effect is not present yet, the fourth argument carries Value2, which is
                // 10, or 5 when upgraded.
                yield return new ApplyStatusEffectAction<SampleCharacterTurnGainSpiritSe>(Battle.Player, this.Value1, 0, Value2, 0, 0.2f);
            }
        }
    }
}
