/*
 * Configures a Skill card costing one black, one white and one red that trades firepower for
 * charge. Playing it lowers the player's firepower temporarily by Value1, applies Charging at
 * level 4, then applies ChargingBoostStatusEffect with zero arguments, in that order.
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
	public sealed class SampleCharacterC8Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = GetCardDefaultConfig();
            c.Colors = new List<ManaColor>() { ManaColor.White };
            c.Cost = new ManaGroup() { Black = 1, White = 1, Red = 1 };
            c.Rarity = Rarity.Uncommon;
            c.Type = CardType.Skill;
            c.TargetType = TargetType.Self;
            c.Value1 = 10;
            // The upgrade lowers Value1, so an upgraded copy costs 6 temporary firepower instead
            // of 10.
            c.UpgradedValue1 = 6;
            c.Keywords = Keyword.Accuracy;
            c.UpgradedKeywords = Keyword.Accuracy;
            c.RelativeEffects = new List<string> { "TempFirepowerNegative", "Charging" };
            c.UpgradedRelativeEffects = new List<string> { "TempFirepowerNegative", "Charging" };
            c.Illustrator = "";
            c.Index = CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterC8Def))]
    public sealed class SampleCharacterC8 : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // The debuff targets the player, not an enemy.
            yield return DebuffAction<TempFirepowerNegative>(Battle.Player, Value1);
            // Level 4 is written here rather than taken from config, so upgrading does not change
            // it.
            yield return new ApplyStatusEffectAction<Charging>(Battle.Player, 4);
            yield return new ApplyStatusEffectAction<ChargingBoostStatusEffect>(Battle.Player, 0, 0, 0, 0, 0.2f);
        }
    }
}
