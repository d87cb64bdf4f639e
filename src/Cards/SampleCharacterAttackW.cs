/*
 * Configures an unpooled basic white attack dealing 10 damage to one enemy, or 14 upgraded; the
 * logic class adds nothing, so play uses the inherited card behaviour.
 */
using LBoL.ConfigData;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.GunName;
using static SampleCharacterMod.SampleCharacterMod;
using System.Collections.Generic;
using LBoL.Core;
using LBoL.Base;
using LBoLEntitySideloader.Attributes;

namespace SampleCharacterMod.Cards
{
    public sealed class SampleCharacterAttackWDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = GetCardDefaultConfig();

            c.GunName = GunNameID.GetGunFromId(400);
            c.IsPooled = false;
            c.Colors = new List<ManaColor> { ManaColor.White };
            c.Cost = new ManaGroup() { Any = 1, White = 1 };
            // Upgrading changes the cost to two generic mana, so the card no longer needs white.
            c.UpgradedCost = new ManaGroup() { Any = 2 };
            c.Rarity = Rarity.Common;
            c.Type = CardType.Attack;
            c.TargetType = TargetType.SingleEnemy;
            c.Damage = 10;
            c.UpgradedDamage = 14;
            // Assigned after the lookup above, so this string is the gun the config keeps.
            c.GunName = "Shitou2";
            c.Keywords = Keyword.Basic;
            c.UpgradedKeywords = Keyword.Basic;
            c.Illustrator = "Wholesome_illustrator";

            c.Index = CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterAttackWDef))]
    public sealed class SampleCharacterAttackW : SampleCharacterCard
    {

    }
}
