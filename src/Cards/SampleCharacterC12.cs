/*
 * A green common skill aimed at one enemy. On each play it picks one of three ids with the
 * battle's random generator and applies one effect. Id 1 gives Poison at Value2 (14/18), id 2
 * gives Drowning at Value1 (11/15), and id 3 gives LockedOn at Value3 (17/21). Value3 is not in
 * the config; it comes from the property overrides at the end of the class. The upgrade costs
 * three generic mana and drops Plentiful.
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
using SampleCharacterMod.StatusEffects;
using LBoL_AddWatermark;
using LBoL.EntityLib.StatusEffects.Others;
using LBoL.EntityLib.StatusEffects.Basic;

namespace SampleCharacterMod.Cards
{
	public sealed class SampleCharacterC12Def : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.GunName = GunNameID.GetGunFromId(400);

			c.Colors = (new List<ManaColor> { ManaColor.Green });

			c.Cost = new ManaGroup
			{
				Any = 2,
				Green = 1,
			};
			c.UpgradedCost = new ManaGroup
			{
				Any = 3,
			};

			c.Rarity = Rarity.Common;
			c.Type = CardType.Skill;
			c.TargetType = TargetType.SingleEnemy;

			c.Value1 = 11;
			c.UpgradedValue1 = 15;

			c.Value2 = 14;
			c.UpgradedValue2 = 18;

			// Only the unupgraded card is Plentiful; the upgraded keywords are set to None.
			c.Keywords = Keyword.Plentiful;
			c.UpgradedKeywords = Keyword.None;

			c.RelativeKeyword = Keyword.Plentiful;
			c.UpgradedRelativeKeyword = Keyword.None;

			c.RelativeEffects = (new[]
			{
				nameof(Poison),
				nameof(Drowning),
				nameof(LBoL.Core.StatusEffects.LockedOn),
			}).ToList();
			// The upgraded state reuses the same list, so both states show Poison, Drowning and
			// LockedOn.
			c.UpgradedRelativeEffects = c.RelativeEffects;

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterC12Def))]
	public sealed class SampleCharacterC12 : SampleCharacterCard
	{
		/// <summary>
		/// Holds the choice ids that the switch below matches. An id without a matching case would
		/// make the play yield no action.
		/// </summary>
		private readonly List<int> _types = new List<int>() {1, 2, 3};

		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// Sampling works on a copy, which leaves the field untouched.
			var types = _types.ToList();
			// An empty list skips the random draw and yields nothing.
			if (types.Count > 0)
			{
				var choice = types.Sample(BattleRng);
				switch (choice)
				{
					case 1:
						yield return DebuffAction<Poison>(
							selector.SelectedEnemy, Value2);
						break;
					case 2:
						yield return DebuffAction<Drowning>(
							selector.SelectedEnemy, Value1);
						break;
					case 3:
						// LockedOn is built directly as an ApplyStatusEffectAction instead of
						// through DebuffAction, and its amount is Value3.
						yield return new ApplyStatusEffectAction<LBoL.Core.StatusEffects.LockedOn>(
							selector.SelectedEnemy, Value3);
						break;
				}
			}
		}

		/// <summary>
		/// Supplies Value3, which the config never sets: 17 normally and 21 when upgraded.
		/// </summary>
		protected override int BaseValue3 { get; set; } = 17;
		protected override int BaseUpgradedValue3 { get; set; } = 21;
	}
}
