/*
 * A green uncommon skill with a limited number of uses. Each play grants a fixed mana group, then
 * locks Value1 random turn mana (3, or 2 upgraded). DeckCounter starts at ToolPlayableTimes (7)
 * and goes down by one after each use. At zero the card is removed from the run's deck and from
 * the battle; before that, the deck copy's counter is kept in step with the battle copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LBoL.Base;
using LBoL.Base.Extensions;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Cards;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Entities;
using LBoLEntitySideloader.Utils;
using SampleCharacterMod.Cards.Template;
using static SampleCharacterMod.SampleCharacterMod;

namespace SampleCharacterMod.Cards
{
	// Gain Mana

	public sealed class SampleCharacterGainManaDef : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			var c = GetCardDefaultConfig();

			c.Colors = new List<ManaColor> { ManaColor.Green };

			c.Cost = new ManaGroup
			{
				Any = 2
			};
			// The upgrade makes the card free and also lowers the locked mana from 3 to 2.
			c.UpgradedCost = new ManaGroup
			{
				Any = 0
			};

			c.Rarity = Rarity.Uncommon;

			c.Value1 = 3;
			c.UpgradedValue1 = 2;

			c.Type = CardType.Skill;
			c.TargetType = TargetType.Self;

			c.Mana = new ManaGroup
			{
				White = 1,
				Blue = 1,
				Black = 1,
				Red = 1,
				Green = 1,
				Colorless = 1,
				Philosophy = 5,
			};

			c.Keywords = Keyword.Plentiful;
			c.UpgradedKeywords = Keyword.Plentiful;

			// Sets how many plays the card gets; Initialize copies it into DeckCounter.
			c.ToolPlayableTimes = 7;

			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);

			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterGainManaDef))]
	public sealed class SampleCharacterGainMana : SampleCharacterCard
	{
		public override void Initialize()
		{
			base.Initialize();
			// Reloads the config by Id and throws if none is registered, so the fields below never
			// read a missing config.
			Config = CardConfig.FromId(Id);
			if (Config is null)
			{
				throw new InvalidDataException("Cannot find card config for <" + Id + ">");
			}

			Keywords = Config.Keywords;
			// X-cost cards keep their cost untouched; fixed-cost cards reset to the configured
			// cost and drop any turn adjustment.
			if (!Config.IsXCost)
			{
				BaseCost = ConfigCost;
				TurnCostDelta = ManaGroup.Empty;
			}

			// Resets the remaining uses to ToolPlayableTimes each time Initialize runs.
			DeckCounter = ToolPlayableTimes;
			if (CardType == CardType.Friend)
			{
				Loyalty = ConfigLoyalty;
			}

			if (PlentifulMana.HasValue)
			{
				IsPlentiful = true;
			}
		}

		public override IEnumerable<BattleAction> AfterUseAction()
		{
			// Finds the deck card that matches this battle copy by InstanceId. It can be null, so
			// both branches check before touching it.
			Card deckCardByInstanceId = Battle.GameRun.GetDeckCardByInstanceId(InstanceId);
			DeckCounter--;
			// From the starting 7, the seventh use brings the counter to 0 and takes this branch.
			if (DeckCounter == 0)
			{
				if (deckCardByInstanceId != null)
				{
					Battle.GameRun.RemoveDeckCard(deckCardByInstanceId);
				}
				// On the final use the card is removed from the battle, and the base after-use
				// steps are not run.
				yield return new RemoveCardAction(this);
			}
			else
			{
				if (deckCardByInstanceId != null)
				{
					// Copies the count back to the deck card so the remaining uses carry past this
					// battle.
					deckCardByInstanceId.DeckCounter = DeckCounter;
				}
				// The base after-use steps run only on uses that are not final.
				foreach (BattleAction ba in base.AfterUseAction())
				{
					yield return ba;
				}
			}
		}
		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			yield return new GainManaAction(Mana);
			yield return new LockRandomTurnManaAction(Value1);
		}


	}
}
