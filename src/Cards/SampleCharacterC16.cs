/*
 * Defines an uncommon red Skill card with the Accuracy keyword that, when played, puts the mod's
 * SampleCharacterC161 status effect on the player. The definition lists LockedOn as a related
 * effect and sets Value1 to 1, or 2 when upgraded. The single play action passes literal numbers
 * to the effect.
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
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.Extensions;
using SampleCharacterMod.StatusEffects;
using Type = System.Type;
using LBoL.Base.Extensions;
using SampleCharacterMod.Patches;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterC16Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            card.Colors = new List<ManaColor> { ManaColor.Red };
            card.Cost = new ManaGroup { Red = 3 };
            // Upgrading swaps one of the three red mana for any colour. The total stays at 3, but
            // only two must be red.
            card.UpgradedCost = new ManaGroup { Red = 2, Any = 1 };
            card.Rarity = Rarity.Uncommon;
            card.Type = CardType.Skill;
            card.TargetType = TargetType.Self;
            card.Value1 = 1;
            card.UpgradedValue1 = 2;
            // Accuracy is set as both keyword and relative keyword in both forms, so upgrading
            // leaves it unchanged.
            card.Keywords = Keyword.Accuracy;
            card.UpgradedKeywords = Keyword.Accuracy;
            card.RelativeKeyword = Keyword.Accuracy;
            card.UpgradedRelativeKeyword = Keyword.Accuracy;
            // LockedOn is listed as a related effect in both forms, while the play action applies
            // SampleCharacterC161.
            card.RelativeEffects = new List<string> { "LockedOn" };
            card.UpgradedRelativeEffects = new List<string> { "LockedOn" };
            card.Illustrator = ""; //  画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }

    [EntityLogic(typeof(SampleCharacterC16Def))]
    public sealed class SampleCharacterC16 : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // Applies level 1 and duration 1 with count and limit 0. The 0.2f is the occupation
            // time and true starts automatic decreasing.
            yield return new ApplyStatusEffectAction<SampleCharacterC161>(Battle.Player, 1, 1, 0, 0, 0.2f, true);
        }
    }
}
