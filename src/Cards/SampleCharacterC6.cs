/*
 * Defines a rare Skill card with Accuracy and Entropy. It first gives the player the mod's
 * SampleCharacterC61 effect, then gives each living enemy 99 Firepower and 99 Spirit. Before each
 * of the two enemy applications, the loop checks again that the unit is alive and that the battle
 * is not ending, and skips the application if either check fails.
 */
using System.Collections.Generic;
using LBoL.Core.Battle.BattleActions;
using LBoLEntitySideloader.Attributes;
using LBoL.Base;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Battle;
using LBoL.Core.Cards;
using LBoL.Core.StatusEffects;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Units;
using LBoL.EntityLib.StatusEffects.Others;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.Extensions;
using SampleCharacterMod.StatusEffects;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterC6Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            card.Colors = new List<ManaColor> { ManaColor.Blue };
            // The base cost is three black plus two blue, five mana in total, even though the
            // colour list holds only blue.
            card.Cost = new ManaGroup { Black = 3, Blue = 2 };
            card.UpgradedCost = new ManaGroup { Hybrid = 4, HybridColor = 4};
            card.Rarity = Rarity.Rare;
            card.Type = CardType.Skill;
            card.TargetType = TargetType.Self;
            card.Keywords = Keyword.Accuracy | Keyword.Entropy;
            card.UpgradedKeywords = Keyword.Accuracy | Keyword.Entropy; 
            card.RelativeKeyword = Keyword.Accuracy | Keyword.Entropy;
            card.UpgradedRelativeKeyword = Keyword.Accuracy | Keyword.Entropy;
            // nameof ties these effect names to the referenced types, so renaming a type updates
            // the list.
            card.RelativeEffects = new List<string> { nameof(LightingModule), nameof(Spirit), nameof(Firepower) };
            card.UpgradedRelativeEffects = new List<string> { nameof(LightingModule), nameof(Spirit), nameof(Firepower) };
            card.Illustrator = ""; //  画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }

    [EntityLogic(typeof(SampleCharacterC6Def))]
    public sealed class SampleCharacterC6 : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // Passes zero level, duration, count and limit, with a 0.2f occupation time.
            yield return new ApplyStatusEffectAction<SampleCharacterC61>(Battle.Player, 0, 0, 0, 0, 0.2f, true);
            // Iterates AllAliveEnemies as it stands when the loop starts, which is why each unit's
            // IsAlive is checked again inside the loop.
            foreach (Unit unit in Battle.AllAliveEnemies)
            {
                // The check repeats before each of the two applications because state can change
                // between yielded actions.
                if (unit.IsAlive && !Battle.BattleShouldEnd)
                {
                    // 99 is the level passed for both Firepower and Spirit, with zero duration,
                    // count, limit and occupation time.
                    yield return new ApplyStatusEffectAction<Firepower>(unit, 99, 0, 0, 0, 0f, true);
                }
                if (unit.IsAlive && !Battle.BattleShouldEnd)
                {
                    yield return new ApplyStatusEffectAction<Spirit>(unit, 99, 0, 0, 0, 0f, true);
                }
            }
            yield break;
        }
    }
}
