/*
 * A green uncommon defense card with 4 base block (8 upgraded) that costs one green and two
 * generic. It adds extra block that doubles with each step of GrowCount.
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
using LBoL.Base.Extensions;
using static SampleCharacterMod.SampleCharacterMod;
using LBoL.Core.StatusEffects;
using LBoL.ConfigData;
using SampleCharacterMod.GunName;
using LBoL.EntityLib.StatusEffects;
using LBoL.EntityLib.StatusEffects.Neutral.NoColor;
using SampleCharacterMod.StatusEffects;

namespace SampleCharacterMod.Cards
{
	public sealed class SampleCharacterC9Def : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.Colors = (new List<ManaColor> { ManaColor.Green });

			c.Cost = new ManaGroup
			{
				Green = 1,
				Any = 2
			};
			c.Rarity = Rarity.Uncommon;
			c.Type = CardType.Defense;
			c.TargetType = TargetType.Self;

			c.Block = 4;
			c.UpgradedBlock = 8;

			// Retain is listed as a related keyword, not set in Keywords.
			c.RelativeKeyword = Keyword.Retain;
			c.UpgradedRelativeKeyword = Keyword.Retain;

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterC9Def))]
	public sealed class SampleCharacterC9 : SampleCharacterCard
	{

		/// <summary>
		/// Outside a battle the bonus is 0. In battle it is 2 raised to GrowCount + 1, turned from
		/// double to int. For example, GrowCount 0 gives 2, so 4 + 2 = 6 block; GrowCount 2 gives
		/// 8, so 12 block unupgraded.
		/// </summary>
		protected override int AdditionalBlock => Battle == null ? 0 : (int) Math.Pow(2, (GrowCount + 1));
	}
}
