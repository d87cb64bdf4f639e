/*
 * Configures a white Ability card that costs one white plus three generic mana, or one white plus
 * one generic when upgraded. Playing it applies the SampleCharacter315 status effect to the player
 * at level 2, with the other numeric arguments left at 0, and the upgrade changes only the cost.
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
	public sealed class SampleCharacterBlockAndBarrierDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = GetCardDefaultConfig();
            c.Colors = new List<ManaColor>() { ManaColor.White };
            c.Cost = new ManaGroup() { White = 1, Any = 3 };
            c.UpgradedCost = new ManaGroup() { White = 1, Any = 1 };
            c.Rarity = Rarity.Uncommon;
            c.Type = CardType.Ability;
            c.TargetType = TargetType.Self;
            c.Illustrator = "";
            c.Index = CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterBlockAndBarrierDef))]
    public sealed class SampleCharacterBlockAndBarrier : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // The level is fixed at 2 here rather than read from config, so changing the effect's
            // strength means editing this call.
            yield return new ApplyStatusEffectAction<SampleCharacter315>(Battle.Player, 2, 0, 0, 0, 0.2f);
        }
    }
}
