/*
 * A black common skill. It gives the player Value1 Firepower, Grace and Spirit (4, or 6 upgraded),
 * then gives every living enemy Value2 Firepower and Spirit (7, or 10 upgraded). The upgrade
 * changes the cost from one generic plus one black to two generic.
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
	public sealed class SampleCharacterBuffsDef : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.Colors = (new List<ManaColor> { ManaColor.Black });

			c.Cost = new ManaGroup
			{
				Any = 1,
				Black = 1
			};
			c.UpgradedCost = new ManaGroup
			{
				Any = 2,
				Black = 0
			};

			c.Rarity = Rarity.Common;
			c.Type = CardType.Skill;
			c.TargetType = TargetType.AllEnemies;

			// Value1 sizes the player's three buffs; Value2 sizes the two effects put on each
			// enemy.
			c.Value1 = 4;
			c.UpgradedValue1 = 6;

			c.Value2 = 7;
			c.UpgradedValue2 = 10;

			// Names the three effects this card deals with, matching the buffs applied in Actions.
			c.RelativeEffects = new[]
			{
				nameof(Firepower),
				nameof(Grace),
				nameof(Spirit),
			}.ToList();
			c.UpgradedRelativeEffects = new[]
			{
				nameof(Firepower),
				nameof(Grace),
				nameof(Spirit),
			}.ToList();

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterBuffsDef))]
	public sealed class SampleCharacterBuffs : SampleCharacterCard
	{
		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// 给自身buff 
			yield return BuffAction<Firepower>(Value1);
			yield return BuffAction<Grace>(Value1);
			yield return BuffAction<Spirit>(Value1);

			// Iterates the enemies that were alive when the loop started.
			foreach (Unit enemy in Battle.AllAliveEnemies)
			{
				// Checked again before each application, because an earlier yielded action may
				// have killed this enemy or ended the battle. In that case the remaining
				// applications for the enemy are skipped.
				if (enemy.IsAlive && !Battle.BattleShouldEnd)
				{
					yield return new ApplyStatusEffectAction<Firepower>(enemy, Value2, 0, 0, 0);
				}
				// The same check repeats here because the Firepower application just above can
				// itself change the enemy's or the battle's state.
				if (enemy.IsAlive && !Battle.BattleShouldEnd)
				{
					yield return new ApplyStatusEffectAction<Spirit>(enemy, Value2, 0, 0, 0);
				}
			}
		}
	}
}
