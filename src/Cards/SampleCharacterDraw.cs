/*
 * Defines a rare blue-green Ability card with no target. When played, it applies the mod's
 * SampleCharacterchoose status effect to the player and does nothing else.
 */
using System.Collections.Generic;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Battle;
using LBoL.Core.Cards;
using LBoLEntitySideloader.Attributes;
using LBoL.Base;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Units;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.Extensions;
using SampleCharacterMod.StatusEffects;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterDrawDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            card.Colors = new List<ManaColor> { ManaColor.Blue,ManaColor.Green };
            // Costs one blue, one green and five colourless, seven mana in all. No upgraded cost
            // is set here.
            card.Cost = new ManaGroup { Blue = 1, Green = 1, Colorless = 5 };
            card.Rarity = Rarity.Rare;
            card.Type = CardType.Ability;
            card.TargetType = TargetType.Nobody;
            card.Keywords = Keyword.Entropy;
            // Upgrading removes Entropy, leaving the card with no keywords.
            card.UpgradedKeywords = Keyword.None;
            card.Illustrator = ""; //  画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }
    [EntityLogic(typeof(SampleCharacterDrawDef))]
    public sealed class SampleCharacterDraw : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // All four numeric arguments are 0 and 0.2f is the occupation time, so everything the
            // card does comes from SampleCharacterchoose.
            yield return new ApplyStatusEffectAction<SampleCharacterchoose>(Battle.Player, 0, 0, 0, 0, 0.2f, true);
        }
    }
}
