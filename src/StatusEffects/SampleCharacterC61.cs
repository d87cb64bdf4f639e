/*
 * A positive status effect that multiplies the owner's Reaction damage by a rate tied to how many
 * cards have been used this turn. It removes itself at the end of the owner's turn. After each
 * card use, Count is set to the size of the turn's card-usage history. DamageRate uses Count as a
 * power of 2 unless the owner has BurstUpgrade.
 */
using LBoL.Base;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Cards;
using LBoL.Core.StatusEffects;
using LBoL.Core.Randoms;
using LBoL.Core.Units;
using LBoL.Base.Extensions;
using System;

using Cards = LBoL.EntityLib.Cards.Character.Reimu;

using LBoLEntitySideloader.Attributes;
using System.Collections.Generic;

namespace SampleCharacterMod.StatusEffects
{
    [EntityLogic(typeof(SampleCharacterC61Def))]
    public sealed class SampleCharacterC61 : StatusEffect
    {

        protected override void OnAdded(Unit unit)
        {
            base.HandleOwnerEvent(base.Owner.DamageDealing, this.OnDamageDealing);
            base.HandleOwnerEvent(base.Owner.TurnEnded, this.OnOwnerTurnEnded);
            base.ReactOwnerEvent(Battle.CardUsed, new EventSequencedReactor<CardUsingEventArgs>(this.OnCardUsed));

            HandleOwnerEvent(Battle.CardUsed, _ =>
            {
                SetCount();
            });
        }

        private void SetCount()
        {
            Count = Battle.TurnCardUsageHistory.Count;
        }



        /// <summary>
        /// With 3 cards used, Count is 3 and the rate is 2^3 = 8; with no cards used, the rate is
        /// 1. With BurstUpgrade on the owner, the rate is fixed at 3. The cast to int truncates the
        /// double returned by Math.Pow.
        /// </summary>
        public int DamageRate
        {
            get
            {
                if (Owner is not null)
                {
                    if (!Owner.HasStatusEffect<BurstUpgrade>())
                    {
                        return (int)Math.Pow(2, Count);
                    }
                    else
                    {
                        return 3;
                    }
                }
                else
                {
                    return (int)Math.Pow(2, Count);
                }
            }
        }

        private void OnDamageDealing(DamageDealingEventArgs args)
        {
            if (args.DamageInfo.DamageType == DamageType.Reaction)
            {
                args.DamageInfo = args.DamageInfo.MultiplyBy(DamageRate);
                args.AddModifier(this);
            }
        }

        private void OnOwnerTurnEnded(UnitEventArgs args)
        {
            this.React(new RemoveStatusEffectAction(this, true, 0.1f));
        }

        private IEnumerable<BattleAction> OnCardUsed(CardUsingEventArgs args)
        {
            // Once Count has reached 7, a card use requests the end of the player's turn.
            if (Count >= 7)
            {
                yield return new RequestEndPlayerTurnAction();
            }
        }
    }
}
