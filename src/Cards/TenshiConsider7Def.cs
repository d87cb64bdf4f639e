/*
 * Builds the configuration for a red, uncommon, self-targeting ability card that costs two blue
 * and two red mana and carries the ThrowAway keyword. It starts from the template's defaults,
 * overrides fields on that config, and assigns the card index last.
 */
using System;
using System.Collections.Generic;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Base;
using SampleCharacterMod.Cards.Template;

namespace SampleCharacterMod.Cards
{
    public sealed class TenshiConsider7Def : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = this.GetCardDefaultConfig();

            c.GunName = GunName.GunNameID.GetGunFromId(400);
            c.Colors = new List<ManaColor> { ManaColor.Red };
            c.Cost = new ManaGroup { Blue = 2, Red = 2 };
            // Upgrading keeps the total cost at four but lets mana of any color pay it.
            c.UpgradedCost = new ManaGroup { Any = 4 };

            c.Rarity = Rarity.Uncommon;
            c.Type = CardType.Ability;
            c.TargetType = TargetType.Self;

            // Value1 and the keywords match their upgraded versions, so among these fields only
            // the cost changes on upgrade.
            c.Value1 = 6;
            c.UpgradedValue1 = 6;

            c.Keywords = Keyword.ThrowAway;
            c.UpgradedKeywords = Keyword.ThrowAway;
            c.RelativeKeyword = Keyword.ThrowAway;
            c.UpgradedRelativeKeyword = Keyword.ThrowAway;

            c.Illustrator = "";
            c.Index = Template.CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }
}
