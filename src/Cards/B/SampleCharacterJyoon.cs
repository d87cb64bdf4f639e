/*
 * Defines a rare Friend card in two parts: a definition class that fills in its config, and a
 * logic class that reads those numbers through IsUpgraded-dependent properties. Summoning the
 * card, and each passive trigger while it is summoned, queue a GainMoneyAction of Value2 and then
 * SacrificeAction(Value31). Each later play picks the active or the ultimate branch from the
 * precondition and spends loyalty by adding a negative cost. The ultimate can also lower the
 * player's max HP by Value8, or kill the player when max HP is not above Value8.
 */
using System.Collections.Generic;
using LBoL.Base;
using LBoL.Base.Extensions;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Cards;
using LBoL.Core.Units;
using SampleCharacterMod.Cards.Template;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Resource;
using LBoL.EntityLib.StatusEffects.Neutral.Black;
using LBoL.Core.StatusEffects;

namespace SampleCharacterMod.Cards.B
{
    public sealed class SampleCharacterJyoonDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = GetCardDefaultConfig();
            
            c.Colors = new List<ManaColor>()
            {
                ManaColor.Blue, ManaColor.Red
            };
            c.Cost = new ManaGroup()
            {
                Blue = 1, Green = 1, Red = 1, Black = 1
            };
            c.Rarity = Rarity.Rare;
            c.Type = CardType.Friend;
            c.TargetType = TargetType.Nobody;

            c.Loyalty = 4;
            c.UpgradedLoyalty = 6;

            c.PassiveCost = 1;
            c.UpgradedPassiveCost = 1;
            
            // The costs are negative because Actions adds them to Loyalty: a starting loyalty of 4
            // minus 4 for the active ability leaves 0.
            c.ActiveCost = -4;
            c.UpgradedActiveCost = -3;
            
            c.UltimateCost = -8;
            c.UpgradedUltimateCost = -6;
            
            c.Value1 = 0;
            c.UpgradedValue1 = 0;
            // Value2 is the amount passed to GainMoneyAction on summon and on each passive repeat:
            // 10, or 15 when upgraded.
            c.Value2 = 10;
            c.UpgradedValue2 = 15;
            
            c.RelativeEffects = new List<string>()
            {
                nameof(Firepower), nameof(Spirit), nameof(Vulnerable)
            };
            c.UpgradedRelativeEffects = new List<string>()
            {
                nameof(Vulnerable), nameof(Firepower), nameof(Spirit)
            };
        
            c.Illustrator = "";
        
            // The index is computed from the config object only after every other field has been
            // set.
            c.Index = CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }
    
    [EntityLogic(typeof(SampleCharacterJyoonDef))]
    public sealed class SampleCharacterJyoon : SampleCharacterCard
    {
        /// <summary>
        /// Value31 feeds SacrificeAction, Value4 to Value6 feed the active branch, and Value7 and
        /// Value8 feed the ultimate. Value8 is 0 when upgraded, so the ultimate then leaves HP and
        /// max HP as they are.
        /// </summary>
        public int Value31 => IsUpgraded ? 4 : 7;
        public int Value4 => IsUpgraded ? 3 : 2;
        public int Value5 => IsUpgraded ? 5 : 4;
        public int Value6 => IsUpgraded ? 4 : 3;
        public int Value7 => IsUpgraded ? 50 : 50;
        public int Value8 => IsUpgraded ? 0 : 20;
        
        /// <summary>
        /// Rich-text prefixes that draw a sprite named after the current cost at indent 0, then
        /// switch to the Indent tag so the text that follows lines up.
        /// </summary>
        public string PassiveCostIcon => $"<indent=0><sprite=\"Passive\" name=\"{PassiveCost}\">{Indent}";
        public string ActiveCostIcon => $"<indent=0><sprite=\"Active\" name=\"{ActiveCost}\">{Indent}";
        public string UltimateCostIcon => $"<indent=0><sprite=\"Ultimate\" name=\"{UltimateCost}\">{Indent}";
        
        /// <summary>
        /// GetPassiveActions runs at the start of each turn while the card is in hand. It yields
        /// nothing until the card has been summoned.
        /// </summary>
        public override IEnumerable<BattleAction> OnTurnStartedInHand() => GetPassiveActions();
        
        public override IEnumerable<BattleAction> GetPassiveActions()
        {
            if (!Summoned || Battle.BattleShouldEnd) yield break;
            
            NotifyActivating();
            Loyalty += PassiveCost;
            
            // Loyalty rises once per call. The reward then repeats Battle.FriendPassiveTimes
            // times, and BattleShouldEnd is checked again before each repeat.
            for (var i = 0; i < Battle.FriendPassiveTimes; i++)
            {
                if (Battle.BattleShouldEnd) yield break;
                
                yield return new GainMoneyAction(Value2);
                yield return SacrificeAction(Value31);
            }
        }

        /// <summary>
        /// The money and the sacrifice are yielded before everything the base summon yields.
        /// </summary>
        protected override IEnumerable<BattleAction> SummonActions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            yield return new GainMoneyAction(Value2);
            
            yield return SacrificeAction(Value31);
            
            foreach (var battleAction in base.SummonActions(selector, consumingMana, precondition))
            {
                yield return battleAction;
            }
        }

        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana,
            Interaction precondition)
        {
            // A null precondition, or a selected card whose FriendToken is Active, takes the
            // active branch. Every other selection takes the ultimate branch. A precondition that
            // is not null is cast to MiniSelectCardInteraction.
            if (precondition == null || ((MiniSelectCardInteraction)precondition).SelectedCard.FriendToken == FriendToken.Active)
            {
                Loyalty += ActiveCost;
                
                // For each alive enemy, Vulnerable gets Value4 as its third argument and
                // SpiritNegative gets Value5 as its second. Firepower of Value6 is applied once,
                // after the loop.
                foreach (var enemy in Battle.AllAliveEnemies)
                {
                    yield return DebuffAction<Vulnerable>(enemy, 0, Value4);
                    yield return DebuffAction<SpiritNegative>(enemy, Value5);
                }
                yield return BuffAction<Firepower>(Value6);

                yield return SkillAnime;
            }
            else
            {
                Loyalty += UltimateCost;
                UltimateUsed = true;
                
                yield return SacrificeAction(Value7);
                
                var player = Battle.Player;
                
                // If max HP is at or below Value8, a ForceKillAction targets the player. Otherwise
                // max HP drops by Value8 and HP is capped at the new max. For example, with Value8
                // 20 and max HP 70, an HP of 65 becomes 50/50, while an HP of 30 becomes 30/50.
                if (player.MaxHp <= Value8)
                {
                    yield return new ForceKillAction(Battle.Player, Battle.Player);
                }
                else
                {
                    if (player.MaxHp - Value8 < player.Hp)
                    {
                        GameRun.SetHpAndMaxHp(player.MaxHp - Value8, player.MaxHp - Value8);
                    }
                    else
                    {
                        GameRun.SetHpAndMaxHp(player.Hp, player.MaxHp - Value8);  
                    }
                }

                // Every enemy still alive after the HP change receives NextTurnLoseGame with zero
                // numeric arguments and 0.2f as the last argument.
                foreach (var enemy in Battle.AllAliveEnemies)
                {
                    yield return new ApplyStatusEffectAction<NextTurnLoseGame>(enemy, 0, 0, 0, 0, 0.2f);
                }
                yield return SkillAnime;
            }
        }

        /// <summary>
        /// Indent tag appended by the three cost icon strings.
        /// </summary>
        public string Indent { get; } = "<indent=80>";
    }
}
