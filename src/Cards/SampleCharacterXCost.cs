/*
 * A rare X-cost skill that spends the whole mana pool. It turns the spent amount into a multiplier
 * that sets both a sacrifice cost (5 per step) and a money gain (16 per step, or 30 upgraded).
 * Only the unupgraded config sets Plentiful.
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
	// X Cost Card
	public sealed class SampleCharacterXCostDef : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			// Sets the gun from id 400, as the attack cards in this folder do.
			c.GunName = GunNameID.GetGunFromId(400);

			c.Colors = new List<ManaColor> { ManaColor.Any };

			c.Cost = new ManaGroup
			{
				Colorless = 1
			};

			c.Rarity = Rarity.Rare;
			// Marks the card as X-cost, which pairs with the GetXCostFromPooled override below.
			c.IsXCost = true;

			c.Type = CardType.Skill;
			c.TargetType = TargetType.Self;

			c.Value1 = 5;
			c.UpgradedValue1 = 5;

			c.Value2 = 16;
			c.UpgradedValue2 = 30;

			c.Mana = new ManaGroup
			{
				Colorless = 1
			};

			c.Keywords = Keyword.Plentiful;

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterXCostDef))]
	public sealed class SampleCharacterXCost : SampleCharacterCard
	{
		/// <summary>
		/// Returns the entire pool unchanged, so playing the card consumes all available mana of
		/// every color.
		/// </summary>
		public override ManaGroup GetXCostFromPooled(ManaGroup pooledMana)
		{
			return  pooledMana;
		}
		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// One multiplier from the consumed mana serves both. If SynergyAmount gives 3, the
			// card sacrifices 15 and gains 48 money, or 90 money when upgraded.
			int times = SynergyAmount(consumingMana, ManaColor.Any);
			// Uses base.SacrificeAction explicitly, with an amount that grows in steps of Value1.
			yield return base.SacrificeAction(times* Value1);
			yield return new GainMoneyAction(times* Value2);
		}


	}
}
