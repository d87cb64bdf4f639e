/*
 * Defines a white-red Friend card whose Loyalty rises through its passive and is spent by its
 * active and ultimate skills. At turn end in hand, a summoned copy adds PassiveCost to Loyalty,
 * then applies TempElectric once per Battle.FriendPassiveTimes. When the card is played, the
 * precondition's selected token picks between the active (Graze) and the ultimate (Invincible,
 * marking UltimateUsed).
 */
using System.Collections.Generic;
using LBoL.Base;
using LBoL.ConfigData;
using SampleCharacterMod.Cards.Template;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.Extensions;
using LBoL.Presentation.UI.ChatterSystem;
using System;
using LBoL.Core.Battle.BattleActions;
using SampleCharacterMod.StatusEffects;
using LBoL.Core;
using LBoL.Core.Cards;
using LBoL.Core.Units;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Battle;
using LBoL.EntityLib.StatusEffects.Basic;
using LBoL.Core.StatusEffects;

namespace SampleCharacterMod.Cards.B
{
	public sealed class SampleCharacter19Def : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var config = GetCardDefaultConfig();
			config.Colors = new List<ManaColor> { ManaColor.White, ManaColor.Red };
			config.Cost = new ManaGroup() { White = 1, Red = 1, Any = 1 };
			config.Rarity = Rarity.Uncommon;
			config.Type = CardType.Friend;
			config.TargetType = TargetType.Nobody;

			config.Loyalty = 4;
			config.UpgradedLoyalty = 4;

			// Every cost is added to Loyalty, so the negative active and ultimate costs subtract;
			// from the starting 4, one active at -4 leaves 0.
			config.PassiveCost = 1;
			config.UpgradedPassiveCost = 2;
			config.ActiveCost = -4;
			config.UpgradedActiveCost = -3;
			config.UltimateCost = -7;
			config.UpgradedUltimateCost = -6;

			config.Value1 = 3;
			config.UpgradedValue1 = 6;

			config.Value2 = 3;
			config.UpgradedValue2 = 4;

			config.RelativeEffects = new List<string> { "Vulnerable", "Electric", "Graze" };
			config.UpgradedRelativeEffects = new List<string> { "Vulnerable", "Electric", "Graze" };


			config.Illustrator = "";
			config.Index = CardIndexGenerator.GetUniqueIndex(config);
			return config;
		}
	}

	[EntityLogic(typeof(SampleCharacter19Def))]
	public sealed class SampleCharacter19 : SampleCharacterCard
	{
		/// <summary>
		/// Second argument of the Invincible buff in the ultimate: 1, or 2 when upgraded.
		/// </summary>
		public int Value4
		{
			get => IsUpgraded ? 2 : 1;
		}

		/// <summary>
		/// Each icon resets indentation to 0, draws the sprite named after the current cost, then
		/// re-indents with Indent.
		/// </summary>
		public string PassiveCostIcon => $"<indent=0><sprite=\"Passive\" name=\"{PassiveCost}\">{Indent}";

		public string ActiveCostIcon => $"<indent=0><sprite=\"Active\" name=\"{ActiveCost}\">{Indent}";

		public string UltimateCostIcon => $"<indent=0><sprite=\"Ultimate\" name=\"{UltimateCost}\">{Indent}";

		public string Indent { get; } = "<indent=80>";

		public override IEnumerable<BattleAction> OnTurnEndingInHand()
		{
			return this.GetPassiveActions();
		}

		public override IEnumerable<BattleAction> GetPassiveActions()
		{
			if (!this.Summoned || this.Battle.BattleShouldEnd)
			{
				yield break;
			}
			this.NotifyActivating();
			// Loyalty rises once per call even when the loop repeats: with FriendPassiveTimes 2
			// and Value1 3, it gains PassiveCost once and applies two level-3 TempElectric buffs.
			this.Loyalty += PassiveCost;
			for (int i = 0; i < this.Battle.FriendPassiveTimes; i++)
			{
				// Rechecked inside the loop because an earlier yielded action can end the battle.
				if (this.Battle.BattleShouldEnd)
				{
					yield break;
				}
				yield return this.BuffAction<TempElectric>(Value1, 0, 0, 0, 0.2f);
			}
			yield break;
		}

		protected override IEnumerable<BattleAction> SummonActions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			foreach (var item in base.SummonActions(selector, consumingMana, precondition))
			{
				yield return item;
			}
		}

		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// A null precondition takes the active branch; otherwise the precondition is cast to
			// MiniSelectCardInteraction, and any token other than Active takes the ultimate.
			if (precondition == null || ((MiniSelectCardInteraction)precondition).SelectedCard.FriendToken == FriendToken.Active)
			{

				Loyalty += ActiveCost;
				yield return BuffAction<Graze>(Value2);
				yield return SkillAnime;
			}
			else
			{
				Loyalty += UltimateCost;
				UltimateUsed = true;
				yield return BuffAction<Invincible>(0, Value4);
				yield return SkillAnime;
			}
		}
	}
}
