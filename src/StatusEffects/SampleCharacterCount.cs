/*
 * A special status effect that scales Reaction damage by comparing the player's status effects
 * with the owner's. When the owner deals Reaction damage and the player has more negative effects
 * than the owner, the damage shrinks. When the owner receives Reaction damage and the player has
 * more positive effects than the owner, the damage grows. The effect removes itself as the owner
 * dies.
 */
using LBoL.Base;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using System.Collections.Generic;
using System.Linq;
using System;
using LBoLEntitySideloader.Attributes;

namespace SampleCharacterMod.StatusEffects
{
    [EntityLogic(typeof(SampleCharacterCountDef))]
    public sealed class SampleCharacterCount : StatusEffect
    {
        /// <summary>
        /// Both counts are read live from the owner's current effects each time the property is
        /// used.
        /// </summary>
        public int NegativeStatusCount
        {
            get
            {
                return Owner.StatusEffects.Where((StatusEffect se) => se.Type == StatusEffectType.Negative).Count();
            }
        }
        public int PositiveStatusCount
        {
            get
            {
                return Owner.StatusEffects.Where((StatusEffect se) => se.Type == StatusEffectType.Positive).Count();
            }
        }



        protected override void OnAdded(Unit unit)
        {
            base.HandleOwnerEvent(unit.DamageDealing, this.OnDamageDealing);
            base.HandleOwnerEvent(base.Owner.DamageReceiving, this.OnDamageReceiving);
            base.ReactOwnerEvent(base.Owner.Dying, new EventSequencedReactor<DieEventArgs>(this.OnDying));
        }

        private void OnDamageDealing(DamageDealingEventArgs args)
        {
            var negativeCount = Battle.Player.StatusEffects.Where((StatusEffect se) => se.Type == StatusEffectType.Negative).Count();

            DamageInfo damageInfo = args.DamageInfo;
            if (args.DamageInfo.DamageType == DamageType.Reaction)
            {
                if (negativeCount > this.NegativeStatusCount)
                {
                    // Each extra negative effect on the player removes 20% of Amount, with a floor
                    // of 40%. For example, 2 more turns 10 into 10 × 0.6 = 6, and 4 or more gives
                    // 10 × 0.4 = 4.
                    damageInfo.Damage = damageInfo.Amount * Math.Max(1f - (negativeCount - this.NegativeStatusCount) / 5f, 0.4f);
                    args.DamageInfo = damageInfo;
                    args.AddModifier(this);
                }
            }
        }

        private void OnDamageReceiving(DamageEventArgs args)
        {
            var positiveCount = Battle.Player.StatusEffects.Where((StatusEffect se) => se.Type == StatusEffectType.Positive).Count();

            DamageInfo damageInfo = args.DamageInfo;
            if (damageInfo.DamageType == DamageType.Reaction)
            {
                if (positiveCount > this.PositiveStatusCount)
                {
                    // Each extra positive effect on the player adds 25% of Amount, with no cap.
                    // For example, 3 more turns 8 into 8 × 1.75 = 14.
                    damageInfo.Damage = damageInfo.Amount * (1f + (positiveCount - this.PositiveStatusCount) / 4f);
                    args.DamageInfo = damageInfo;
                    args.AddModifier(this);
                }
            }
        }
        private IEnumerable<BattleAction> OnDying(DieEventArgs args)
        {
            yield return new RemoveStatusEffectAction(this, true, 0.1f);
        }
    }
}
