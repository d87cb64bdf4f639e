using System.Collections.Generic;
using LBoL.Base;
using LBoL.ConfigData;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.GunName;

namespace SampleCharacterMod.Cards
{
	public sealed class SampleCharacterTokenDef : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.GunName = GunNameID.GetGunFromId(400);

			// A token: only the follow-up effects of SampleCharacterC13 put it into the hand.
			c.IsPooled = false;

			c.Colors = new List<ManaColor> { ManaColor.Colorless };

			c.Cost = new ManaGroup();

			c.Rarity = Rarity.Common;
			c.Type = CardType.Attack;
			c.TargetType = TargetType.SingleEnemy;

			c.Damage = 5;
			c.UpgradedDamage = 8;

			c.Keywords = Keyword.Exile;
			c.UpgradedKeywords = Keyword.Exile;

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	/// <summary>
	/// Has no members of its own, so play relies entirely on SampleCharacterCard with Damage 5, or
	/// 8 when upgraded, and then goes to the exile pile.
	/// </summary>
	[EntityLogic(typeof(SampleCharacterTokenDef))]
	public sealed class SampleCharacterToken : SampleCharacterCard
	{
	}
}
