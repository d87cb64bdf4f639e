/*
 * Defines a rare Friend card in two parts: a definition class that fills in its config, and a
 * logic class that reads those numbers through IsUpgraded-dependent properties. Summoning the
 * card, and each passive trigger at turn end, call GameRun.LoseMoney(Value2) and yield
 * DefenseAction(true). Each later play picks the active or the ultimate branch from the
 * precondition and spends loyalty by adding a negative cost. The ultimate also loses Value7 money,
 * gains Value8 power and applies Invincible.
 */
using System.Collections.Generic;
using LBoL.Base;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Cards;
using SampleCharacterMod.Cards.Template;
using LBoLEntitySideloader.Attributes;
using LBoL.Core.StatusEffects;

namespace SampleCharacterMod.Cards.B
{
    public sealed class SampleCharacterShionDef : SampleCharacterCardTemplate
    {
        public override CardConfig MakeConfig()
        {
            var c = GetCardDefaultConfig();
            
            c.Colors = new List<ManaColor>()
            {
                ManaColor.Blue, ManaColor.Black
            };
            c.Cost = new ManaGroup()
            {
                Blue = 1, Green = 1, Red = 1, White = 1
            };
            c.Rarity = Rarity.Rare;
            c.Type = CardType.Friend;
            c.TargetType = TargetType.Nobody;

            c.Loyalty = 1;
            c.UpgradedLoyalty = 1;

            // The passive raises loyalty by 1 per trigger, or by 2 when upgraded. Starting loyalty
            // stays 1 either way.
            c.PassiveCost = 1;
            c.UpgradedPassiveCost = 2;
            
            c.ActiveCost = -3;
            c.UpgradedActiveCost = -3;
            
            c.UltimateCost = -8;
            c.UpgradedUltimateCost = -6;
            
            c.Value1 = 0;
            // Value2 (15, or 10 when upgraded) is both the money lost on summon and on each
            // passive repeat, and the first Invincible argument in the ultimate.
            c.Value2 = 15;
            c.UpgradedValue2 = 10;
            
            c.Shield = 5;
            c.UpgradedShield = 8;
            
            c.RelativeEffects = new List<string>()
            {
                nameof(Invincible), nameof(Barrier), nameof(Weak), nameof(Spirit), nameof(TempFirepowerNegative)
            };
            c.UpgradedRelativeEffects = new List<string>()
            {
                nameof(Invincible), nameof(Barrier), nameof(Weak), nameof(Spirit), nameof(TempFirepowerNegative)
            };
        
            c.Illustrator = "";
        
            c.Index = CardIndexGenerator.GetUniqueIndex(c);
            return c;
        }
    }
    
    [EntityLogic(typeof(SampleCharacterShionDef))]
    public sealed class SampleCharacterShion : SampleCharacterCard
    {
        public int Value4 => IsUpgraded ? 3 : 2;
        public int Value5 => IsUpgraded ? 5 : 4;
        public int Value6 => IsUpgraded ? 4 : 3;
        public int Value7 => IsUpgraded ? 50 : 50;
        /// <summary>
        /// Value7 is 50 money lost by the ultimate. Value8 is the power gained, 100 or 200.
        /// </summary>
        public int Value8 => IsUpgraded ? 200 : 100;
        
        public string PassiveCostIcon => $"<indent=0><sprite=\"Passive\" name=\"{PassiveCost}\">{Indent}";
        public string ActiveCostIcon => $"<indent=0><sprite=\"Active\" name=\"{ActiveCost}\">{Indent}";
        public string UltimateCostIcon => $"<indent=0><sprite=\"Ultimate\" name=\"{UltimateCost}\">{Indent}";
        
        /// <summary>
        /// Passive actions fire when a turn ends while the card is in hand. They do nothing until
        /// the card has been summoned.
        /// </summary>
        public override IEnumerable<BattleAction> OnTurnEndingInHand() => GetPassiveActions();
        
        public override IEnumerable<BattleAction> GetPassiveActions()
        {
            if (!Summoned || Battle.BattleShouldEnd) yield break;
            
            NotifyActivating();
            Loyalty += PassiveCost;
            
            for (var i = 0; i < Battle.FriendPassiveTimes; i++)
            {  
                if (Battle.BattleShouldEnd) yield break;
                
                // LoseMoney is a direct call rather than a yielded action. It runs as soon as the
                // iterator reaches it, before the DefenseAction that follows is handed out.
                GameRun.LoseMoney(Value2); 
                
                yield return DefenseAction(true);
            }
        }

        protected override IEnumerable<BattleAction> SummonActions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // The money is lost on the first advance of the iterator. The base summon actions come
            // next, and DefenseAction comes after all of them.
            GameRun.LoseMoney(Value2); 
            
            foreach (var battleAction in base.SummonActions(selector, consumingMana, precondition))
            {
                yield return battleAction;
            }
            
            yield return DefenseAction(true);
        }

        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana,
            Interaction precondition)
        {
            
            // A null precondition, or a selected card whose FriendToken is Active, takes the
            // active branch. Every other selection takes the ultimate branch, and a precondition
            // that is not null is cast to MiniSelectCardInteraction.
            if (precondition == null || ((MiniSelectCardInteraction)precondition).SelectedCard.FriendToken == FriendToken.Active)
            {
                Loyalty += ActiveCost;

                // For each alive enemy, Weak gets Value4 as its third argument and
                // TempFirepowerNegative gets Value5 as its second, both with 0.2f last. Spirit of
                // Value6 is applied once, after the loop.
                foreach (var enemy in Battle.AllAliveEnemies)
                {
                    yield return new ApplyStatusEffectAction<Weak>(enemy, 0, Value4, 0, 0, 0.2f);
                    yield return new ApplyStatusEffectAction<TempFirepowerNegative>(enemy, Value5, 0, 0, 0, 0.2f);
                }
                yield return BuffAction<Spirit>(Value6);

                yield return SkillAnime;
            }
            else
            {
                // The loyalty cost, the UltimateUsed flag and the money loss all happen before the
                // first action is yielded.
                Loyalty += UltimateCost;
                UltimateUsed = true;
                GameRun.LoseMoney(Value7);
                
                yield return new GainPowerAction(Value8);
                // Invincible receives Value2 as its first argument and 49 as its second.
                yield return BuffAction<Invincible>(Value2, 49);
                
                yield return SkillAnime;
            }
        }

        public string Indent { get; } = "<indent=80>";
    }
}
