/*
 * Configures a white Skill card costing two white, or one white when upgraded. Playing it applies
 * SpiritBoostStatusEffect to the player with every numeric argument at 0, and the upgrade changes
 * only the cost.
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

namespace SampleCharacterMod.Cards
{
	public sealed class SampleCharacterC10Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = GetCardDefaultConfig();
            c.Colors = new List<ManaColor>() { ManaColor.White };
            c.Cost = new ManaGroup() { White = 2 };
            c.UpgradedCost = new ManaGroup() { White = 1 };
            c.Rarity = Rarity.Uncommon;
            c.Type = CardType.Skill;
            c.TargetType = TargetType.Self;
            c.Value1 = 2;
            // The relative keyword and effects only attach tooltips to the card; Actions does not
            // read them.
            c.RelativeKeyword = Keyword.Accuracy;
            c.UpgradedRelativeKeyword = Keyword.Accuracy;
            c.RelativeEffects = new List<string> { "TempFirepower", "TempSpirit" };
            c.UpgradedRelativeEffects = new List<string> { "TempFirepower", "TempSpirit" };
            c.Illustrator = "";
            c.Index = CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterC10Def))]
    public sealed class SampleCharacterC10 : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // Level, duration and counters are all 0, so this call passes no strength of its own,
            // only 0.2 seconds of occupation time.
            yield return new ApplyStatusEffectAction<SpiritBoostStatusEffect>(Battle.Player, 0, 0, 0, 0, 0.2f);
        }
    }
}
