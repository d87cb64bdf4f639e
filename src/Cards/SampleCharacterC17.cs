/*
 * A green uncommon ability that costs one green mana, or one generic when upgraded. When played,
 * it applies the SampleCharacterC171 status effect to the player; what happens after that is
 * defined by that effect type. Firepower and Spirit are listed as its related effects.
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
	public sealed class SampleCharacterC17Def : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.Colors = (new List<ManaColor> { ManaColor.Green });

			c.Cost = new ManaGroup
			{
				Green = 1
			};
			c.UpgradedCost = new ManaGroup
			{
				Any = 1,
			};

			c.Rarity = Rarity.Uncommon;
			c.Type = CardType.Ability;
			c.TargetType = TargetType.Self;

			c.Illustrator = "";

			c.RelativeEffects = (new[]
			{
				nameof(Firepower),
				nameof(Spirit),
			}).ToList();
			// Both upgrade states share this one list of related effects.
			c.UpgradedRelativeEffects = c.RelativeEffects;

			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterC17Def))]
	public sealed class SampleCharacterC17 : SampleCharacterCard
	{
		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// Targets the player, whatever the selector holds, and passes 1 for the first two
			// numeric arguments and 0 for the last two.
			yield return new ApplyStatusEffectAction<SampleCharacterC171>(Battle.Player, 1, 1, 0, 0);
		}
	}
}
