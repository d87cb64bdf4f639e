/*
 * A red common attack card. Its config costs one generic and one red mana, deals 16 damage (20
 * upgraded) and carries Accuracy. When played, it hits the chosen enemy for full damage, then hits
 * every other living enemy for half.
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
using static SampleCharacterMod.SampleCharacterMod;
using System.Linq;
using SampleCharacterMod.GunName;
using LBoL.EntityLib.StatusEffects;

namespace SampleCharacterMod.Cards
{
	// 精准打击
	public sealed class SampleCharacterAccurateAttackDef : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.GunName = GunNameID.GetGunFromId(400);

			c.Colors = (new List<ManaColor> { ManaColor.Red });

			c.Cost = new ManaGroup
			{
				Any = 1,
				Red = 1
			};

			c.Rarity = Rarity.Common;
			c.Type = CardType.Attack;
			c.TargetType = TargetType.SingleEnemy;

			c.Damage = 16;
			c.UpgradedDamage = 20;

			c.Value1 = 8;
			c.UpgradedValue1 = 10;

			c.Keywords = Keyword.Accuracy;
			c.UpgradedKeywords = Keyword.Accuracy;

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterAccurateAttackDef))]
	public sealed class SampleCharacterAccurateAttack : SampleCharacterCard
	{
		/// <summary>
		/// Scales the card's current Damage by 0.5, so 16 gives 8 on the side targets and the
		/// upgraded 20 gives 10.
		/// </summary>
		public DamageInfo HalfDamage => Damage.MultiplyBy(0.5f);
		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// The enemy picked by the player; it takes the full Damage on the first attack.
			var target = selector.GetEnemy(Battle);
			yield return AttackAction(target, Damage, "Shitou2");

			// The list is built only after the first attack has been yielded, so an enemy killed
			// by that hit is not included. The excluded target never takes the half-damage second
			// hit on top of its full hit.
			var targets = Battle.EnemyGroup.Alives
				.Where(enemy => enemy != target).Cast<Unit>().ToList();
			yield return AttackAction(targets, "Shitou1", HalfDamage);
		}
	}
}
