/*
 * Builds the configuration for a rare blue Ability card with no target. It costs five mana, or
 * four when upgraded, has a Value1 of 3 (5 when upgraded), has a Mana field of one mana of any
 * colour, and lists TimeIsLimited as a related effect.
 */
using System.Collections.Generic;
using LBoL.Base;
using LBoLEntitySideloader.Attributes;
using LBoL.Core.Battle;
using LBoL.Core.Battle.Interactions;
using SampleCharacterMod.Cards.Template;
using LBoL.ConfigData;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core;
using LBoL.Core.Cards;
using LBoL.Core.Units;
using SampleCharacterMod.Extensions;
using UnityEngine;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterExtraTurnDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            card.Colors = new List<ManaColor> { ManaColor.Blue };
            card.Cost = new ManaGroup { Any = 4, Blue = 1 };
            // Upgrading removes one generic mana and keeps the single blue requirement.
            card.UpgradedCost = new ManaGroup { Any = 3, Blue = 1};
            card.Rarity = Rarity.Rare;
            card.Type = CardType.Ability;
            card.TargetType = TargetType.Nobody;
            card.Value1 = 3;
            card.UpgradedValue1 = 5;
            // Mana is a ManaGroup separate from Cost. It holds one mana of any colour and has no
            // upgraded counterpart here.
            card.Mana = new ManaGroup { Any = 1 };
            // TimeIsLimited is listed by string name in both forms.
            card.RelativeEffects = new List<string> { "TimeIsLimited" };
            card.UpgradedRelativeEffects = new List<string> { "TimeIsLimited" };
            card.Illustrator = ""; //  画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }
}
