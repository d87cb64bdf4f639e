/*
 * Configures a rare five-mana attack that hits all enemies and grants block with each hit.
 * GetXCostFromPooled chooses how much pooled mana the card will take. Actions turns the colours
 * actually consumed, plus spent philosophy and the synergy bonus, into a list of guns, with one
 * attack and one block per gun.
 */
using System.Collections.Generic;
using LBoL.Base;
using LBoL.Core;
using LBoL.Core.Cards;
using LBoL.ConfigData;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.GunName;
using static SampleCharacterMod.SampleCharacterMod;
using System.Linq;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.StatusEffects;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle;
using LBoL.EntityLib.StatusEffects.Basic;

namespace SampleCharacterMod.Cards
{

	public sealed class SampleCharacterC7Def : SampleCharacterCardTemplate
	{
		public override CardConfig MakeConfig()
		{
			CardConfig c = GetCardDefaultConfig();

			c.GunName = GunNameID.GetGunFromId(400);
			c.Colors = new List<ManaColor> { ManaColor.White };
			c.Cost = new ManaGroup { Any = 5 };
			c.UpgradedCost = new ManaGroup { Any = 5 };
			c.Rarity = Rarity.Rare;
			c.Type = CardType.Attack;
			c.TargetType = TargetType.AllEnemies;
			c.Damage = 6;
			c.UpgradedDamage = 9;
			c.Block = 6;
			c.UpgradedBlock = 9;
			c.Keywords = Keyword.Accuracy | Keyword.Soulbound;
			c.UpgradedKeywords = Keyword.Accuracy | Keyword.Soulbound;
			c.RelativeKeyword = Keyword.Debuff;
			c.UpgradedRelativeKeyword = Keyword.Debuff;
			c.Illustrator = "";
			c.Index = CardIndexGenerator.GetUniqueIndex(c);
			return c;
		}
	}

	[EntityLogic(typeof(SampleCharacterC7Def))]
	public sealed class SampleCharacterC7 : SampleCharacterCard
	{
		/// <summary>
		/// Takes one of each single colour present in the pool that XCostRequiredMana doesn't
		/// already need, plus all pooled philosophy, then trims philosophy so the total stays at
		/// most 6. Example: pool W2 R1 P5 gives W1 R1 P5, seven in all, trimmed to W1 R1 P4.
		/// </summary>
		public override ManaGroup GetXCostFromPooled(ManaGroup pooledMana)
		{
			var ans = ManaGroup.Empty;
			foreach (var color in ManaColors.SingleColors)
			{
				if (pooledMana.GetValue(color) > 0 && XCostRequiredMana.GetValue(color) == 0)
				{
					ans += ManaGroup.Single(color);
				}
			}
			ans.Philosophy = pooledMana.Philosophy;
			int maxX = 6;
			if (ans.Amount > maxX)
			{
				ans -= ManaGroup.Philosophies(ans.Amount - maxX);
			}

			return ans;
		}

		protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
		{
			// One hit per distinct colour spent, so two white still count once.
			var colorList = ManaColors.SingleColors.Where(color => consumingMana.GetValue(color) > 0).ToList();


			// Spent philosophy plus the synergy bonus adds hits: extraHits - 1 unspent single
			// colours in SingleColors order, then one Philosophy hit. Colours already listed are
			// skipped. Example: white plus 2 philosophy gives three hits.
			var extraHits = consumingMana.Philosophy + GameRun.SynergyAdditionalCount;
			if (extraHits >= 1)
			{
				for (var i = 1; i < extraHits; i++)
				{
					foreach (var color in ManaColors.SingleColors)
					{
						if (!colorList.Contains(color))
						{
							colorList.Add(color);
							break;
						}
					}
				}
				colorList.Add(ManaColor.Philosophy);
			}

			// With no colour and no extra hits the card yields nothing, so neither damage nor
			// block happens.
			if (colorList.Any())
			{
				// Replaces the configured guns; each gun name is a fixed prefix plus the colour's
				// short name.
				this.CardGuns = new Guns();
				foreach (var color in colorList)
				{
					this.CardGuns.Add("蓬莱的树海" + color.ToShortName());
				}
				foreach (var gun in CardGuns.GunPairs)
				{
					yield return AttackAction(selector, gun);
					// Block follows every hit, so three hits at 6 block give 18 in total.
					yield return DefenseAction(Block.Block, 0, BlockShieldType.Direct, true);
				}
			}
		}
	}
}
