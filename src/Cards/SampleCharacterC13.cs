/*
 * Configures a white Skill card that applies a follow-up status effect to the player and then ends
 * the player's turn. The level comes from Value1, which is 1, or 2 when upgraded. Upgrading also
 * swaps the basic effect class for the upgraded one, so an upgraded copy applies
 * UpgradedFollowUpStatusEffect at level 2.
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
	public sealed class SampleCharacterC13Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = GetCardDefaultConfig();
            c.Colors = new List<ManaColor>() { ManaColor.White };
            c.Cost = new ManaGroup() { White = 1 };
            c.Rarity = Rarity.Uncommon;
            c.Type = CardType.Skill;
            c.TargetType = TargetType.Self;
            c.Value1 = 1;
            c.UpgradedValue1 = 2;
            c.Illustrator = "";
            // Lists SampleCharacterToken so its tooltip shows beside this card.
            c.RelativeCards = new List<string> { nameof(SampleCharacterToken) };
            c.UpgradedRelativeCards = new List<string> { nameof(SampleCharacterToken) };
            c.Index = CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterC13Def))]
    public sealed class SampleCharacterC13 : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // Branches on upgrade state, so a single play applies only one of the two effect
            // classes.
            if (Battle == null || !IsUpgraded)
            {
                yield return new ApplyStatusEffectAction<BasicFollowUpStatusEffect>(Battle.Player, this.Value1, 0, 0, 0, 0.2f);
            }
            else
			{
				yield return new ApplyStatusEffectAction<UpgradedFollowUpStatusEffect>(Battle.Player, this.Value1, 0, 0, 0, 0.2f);
			}
            // Yielded after the status action so the effect is already on the player when the
            // turn-end request runs.
            yield return new RequestEndPlayerTurnAction();
        }
    }
}
