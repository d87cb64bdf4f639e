/*
 * A red common attack that hits all enemies for 16 damage (20 upgraded). The upgrade also changes
 * the cost from one generic plus one red to two generic.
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
	// AOE攻击
	public sealed class SampleCharacterAoeAttackDef : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.GunName = GunName.GunNameID.GetGunFromId(400);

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
			// AllEnemies targeting is what lets Actions pass the selector straight through without
			// picking a unit.
			c.TargetType = TargetType.AllEnemies;

			c.Damage = 16;
			c.UpgradedDamage = 20;

			c.Value1 = 0;
			c.UpgradedValue1 = 0;

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterAoeAttackDef))]
	public sealed class SampleCharacterAoeAttack : SampleCharacterCard
	{
		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// Passing the selector and no explicit damage lets the attack use the card's
			// configured targets and Damage.
			yield return AttackAction(selector, "Shitou1");
			if (Battle.BattleShouldEnd) yield break;
		}
	}
}
