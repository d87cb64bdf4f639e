/*
 * A basic red single-target attack for 10 damage (14 upgraded). It is marked as not pooled. Its
 * logic class adds nothing to SampleCharacterCard, so play behaviour comes from that base.
 */
using System;
using System.Collections.Generic;
using LBoL.Base;
using LBoL.Core;
using LBoL.Core.Cards;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Entities;
using LBoL.Core.Units;
using SampleCharacterMod.Cards.Template;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle;
using LBoLEntitySideloader.Utils;

namespace SampleCharacterMod.Cards
{
	public sealed class SampleCharacterAttackRDef : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.GunName = GunName.GunNameID.GetGunFromId(400);

			// Marks the card as not pooled.
			c.IsPooled = false;

			c.Colors = (new List<ManaColor> { ManaColor.Red });

			c.Cost = new ManaGroup
			{
				Any = 1,
				Red = 1
			};
			c.UpgradedCost = new ManaGroup
			{
				Any = 2,
			};

			c.Rarity = Rarity.Common;
			c.Type = CardType.Attack;
			c.TargetType = TargetType.SingleEnemy;

			c.Damage = 10;
			c.UpgradedDamage = 14;

			// This second assignment replaces the gun set a few lines above, so the finished
			// config holds "Shitou2".
			c.GunName = "Shitou2";

			c.Keywords = Keyword.Basic;
			c.UpgradedKeywords = Keyword.Basic;

			c.Illustrator = "@TheIllustrator";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	/// <summary>
	/// Empty body: cost, damage and play behaviour all come from the config and
	/// SampleCharacterCard.
	/// </summary>
	[EntityLogic(typeof(SampleCharacterAttackRDef))]
	public sealed class SampleCharacterAttackR : SampleCharacterCard
	{
	}
}
