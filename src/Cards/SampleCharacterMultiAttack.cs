/*
 * Defines a common red Attack card that hits one chosen enemy several times. Each play builds a
 * Guns sequence from Value1 and yields one attack per gun pair it contains. Damage per hit is 6 (7
 * when upgraded), and Value1 is 3 (4 when upgraded).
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
using SampleCharacterMod.GunName;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterMultiAttackDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var card = GetCardDefaultConfig();
            card.GunName = GunNameID.GetGunFromId(400);
            card.Colors = new List<ManaColor> { ManaColor.Red };
            card.Cost = new ManaGroup { Any = 1, Red = 1 };
            // Upgrading replaces the one-any-plus-one-red cost with two of any colour, so the card
            // no longer requires red.
            card.UpgradedCost = new ManaGroup { Any = 2 };
            card.Rarity = Rarity.Common;
            card.Type = CardType.Attack;
            card.TargetType = TargetType.SingleEnemy;
            card.Damage = 6;
            card.UpgradedDamage = 7;
            card.Value1 = 3;
            card.UpgradedValue1 = 4;
            card.Illustrator = ""; // 画师
            card.Index = CardIndexGenerator.GetUniqueIndex(card);
            return card;
        }
    }
    // 每次攻击3次

    [EntityLogic(typeof(SampleCharacterMultiAttackDef))]
    public sealed class SampleCharacterMultiAttack : SampleCharacterCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // CardGuns is rebuilt from Value1 on each play, so an upgrade that raises Value1 from
            // 3 to 4 takes effect on the next play.
            CardGuns = new Guns("陨星锤", Value1, false);
            foreach (GunPair gunPair in CardGuns.GunPairs)
            {
                // Each gun pair becomes its own AttackAction against the same selector, so every
                // hit resolves as a separate action.
                yield return AttackAction(selector, gunPair);
            }
            yield break;
        }
    }
}
