/*
 * A green rare ability that applies Invincible to the player at Value1, 1 normally and 2 upgraded.
 * The upgraded cost matches the base cost, so the upgrade changes only the amount.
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
using System.Linq;
using System.Collections;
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
	// Buffs Card
	public sealed class SampleCharacterGrazeDef : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.Colors = (new List<ManaColor> { ManaColor.Green });

			c.Cost = new ManaGroup
			{
				Any = 2,
				Green = 1
			};
			// Same group as the base cost, so upgrading leaves the price at two generic plus one
			// green.
			c.UpgradedCost = new ManaGroup
			{
				Any = 2,
				Green = 1
			};

			c.Rarity = Rarity.Rare;
			c.Type = CardType.Ability;
			c.TargetType = TargetType.Self;

			// This one value is passed twice when Invincible is applied.
			c.Value1 = 1;
			c.UpgradedValue1 = 2;

			c.Illustrator = "";

			c.RelativeEffects = new[]
			{
				nameof(Invincible),
			}.ToList();
			c.UpgradedRelativeEffects = new[]
			{
				nameof(Invincible),
			}.ToList();

			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterGrazeDef))]
	public sealed class SampleCharacterGraze : SampleCharacterCard
	{
		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// 给自身buff 
			yield return BuffAction<Invincible>(Value1, Value1);
		}
	}
}
