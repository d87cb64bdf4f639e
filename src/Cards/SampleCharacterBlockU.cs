/*
 * Declares a basic blue Defense card that targets the player and grants 10 block, or 13 when
 * upgraded. Its logic class declares no members, so all play behaviour comes from what
 * SampleCharacterCard provides.
 */
using System.Collections.Generic;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Cards;
using LBoL.ConfigData;
using LBoL.Base;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Units;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.Extensions;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterBlockUDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            // This card sets IsPooled to false, unlike the other definitions in this group, which
            // leave the default value.
            card.IsPooled = false;
            card.Colors = new List<ManaColor> { ManaColor.Blue };
            card.Cost = new ManaGroup { Any = 1, Blue = 1 };
            // Upgrading replaces the one-any-plus-one-blue cost with two of any colour. The total
            // stays at 2, but blue is no longer required.
            card.UpgradedCost = new ManaGroup { Any = 2 };
            card.Rarity = Rarity.Common;
            card.Type = CardType.Defense;
            card.TargetType = TargetType.Self;
            card.Block = 10;
            card.UpgradedBlock = 13;
            card.Keywords = Keyword.Basic;
            card.UpgradedKeywords = Keyword.Basic;
            // Block is listed as a relative keyword next to the Basic keyword in both forms, so
            // upgrading changes neither.
            card.RelativeKeyword = Keyword.Block;
            card.UpgradedRelativeKeyword = Keyword.Block;
            card.Illustrator = "Credit_the_artist"; //  画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }


    [EntityLogic(typeof(SampleCharacterBlockUDef))]
    public sealed class SampleCharacterBlockU : SampleCharacterCard
    {

    }
}
