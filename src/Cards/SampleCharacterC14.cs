/*
 * Defines a common green Skill card aimed at the player that trades self-debuffs for Spirit. When
 * played, it queues four status actions in a fixed order: Firepower loss, Spirit gain, Weak, and
 * temporary Firepower loss. Value1 (2) sizes every debuff and Value2 (7) sizes the Spirit gain.
 * Among the upgraded fields set here, only the cost differs, dropping to zero green.
 */
using System.Collections.Generic;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Cards;
using LBoL.ConfigData;
using LBoL.Base;
using LBoL.Core.Battle.Interactions;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.Cards.Template;
using LBoL.Core.StatusEffects;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterC14Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            card.Colors = new List<ManaColor> { ManaColor.Green };
            card.Cost = new ManaGroup { Green = 1 };
            card.UpgradedCost = new ManaGroup { Green = 0 };
            card.Rarity = Rarity.Common;
            card.Type = CardType.Skill;
            card.TargetType = TargetType.Self;
            card.Value1 = 2;
            card.Value2 = 7;
            card.Illustrator = ""; //  画师
            // Names the same four effects that Actions applies, in the same order.
            card.RelativeEffects = new List<string> { "FirepowerNegative", "Spirit", "Weak", "TempFirepowerNegative" };
            card.UpgradedRelativeEffects = new List<string>
            {"FirepowerNegative" ,"Spirit", "Weak", "TempFirepowerNegative" };
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }

    /// <summary>
    /// <para>燃烧理智</para>
    /// </summary>
    [EntityLogic(typeof(SampleCharacterC14Def))]
    public sealed class SampleCharacterC14 : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // Actions are yielded in sequence, so the Firepower loss is queued before the Spirit
            // gain. With Value1 = 2, the player loses 2 Firepower.
            yield return DebuffAction<FirepowerNegative>(Battle.Player, Value1);
            // BuffAction is called with no explicit target here, while the three debuffs name
            // Battle.Player directly.
            yield return BuffAction<Spirit>(Value2);
            // Weak receives Value1 for both of its numeric arguments, so with Value1 = 2 both are
            // 2.
            yield return DebuffAction<Weak>(Battle.Player, Value1, Value1);
            yield return DebuffAction<TempFirepowerNegative>(Battle.Player, Value1);
        }
    }
}
