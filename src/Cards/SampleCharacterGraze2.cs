/*
 * A green common skill in which the player trades self-inflicted Vulnerable, SpiritNegative and
 * Fragil for a large Firepower gain. It costs one green mana, and the upgraded version is free.
 */
using System;
using System.Collections.Generic;
using LBoL.Base;
using LBoL.Core;
using LBoL.Core.Cards;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Entities;
using LBoL.Core.Units;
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
using SampleCharacterMod.Cards.Template;

namespace SampleCharacterMod.Cards
{
	// Buffs Card
	public sealed class SampleCharacterGraze2Def : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.Colors = (new List<ManaColor> { ManaColor.Green });

			c.Cost = new ManaGroup
			{
				Green = 1
			};
			// A green amount of 0 makes the upgraded card cost nothing.
			c.UpgradedCost = new ManaGroup
			{
				Green = 0
			};

			c.Rarity = Rarity.Common;
			c.Type = CardType.Skill;
			c.TargetType = TargetType.Self;

			c.Value1 = 2;

			c.Value2 = 7;

			// Lists the same four effects that Actions applies, in the order they are applied.
			c.RelativeEffects = new[]
			{
				nameof(Vulnerable),
				nameof(SpiritNegative),
				nameof(Fragil),
				nameof(Firepower),
			}.ToList();
			c.UpgradedRelativeEffects = new[]
			{
				nameof(Vulnerable),
				nameof(SpiritNegative),
				nameof(Fragil),
				nameof(Firepower),
			}.ToList();

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterGraze2Def))]
	public sealed class SampleCharacterGraze2 : SampleCharacterCard
	{
		/// <summary>
		/// Applies three self-debuffs at Value1 (2) and Value1, then Value2 (7) Firepower. No
		/// upgraded values are set, so the upgrade changes only the cost.
		/// </summary>
		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// The debuffs target Battle.Player explicitly, not the selector, so the card's Self
			// targeting is all they need.
			yield return DebuffAction<Vulnerable>(Battle.Player, Value1, Value1);
			yield return DebuffAction<SpiritNegative>(Battle.Player, Value1, Value1);
			yield return DebuffAction<Fragil>(Battle.Player, Value1, Value1);
			// The Firepower buff is queued only after all three debuffs.
			yield return BuffAction<Firepower>(Value2);
		}
	}
}
