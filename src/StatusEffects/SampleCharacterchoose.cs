/*
 * A status effect that replaces the player's turn draw with a choice of cards. Each turn-caused
 * draw is cancelled and added to Count. When the player's turn starts, that many cards are picked,
 * first from the draw pile and then, for any remainder, from every card outside the hand; all
 * picks move to hand. Count is cleared at the end so nothing carries over.
 */
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Cards;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using SampleCharacterMod.StatusEffects;


using LBoLEntitySideloader.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace SampleCharacterMod.StatusEffects
{
    [EntityLogic(typeof(SampleCharacterchooseDef))]
    public sealed class SampleCharacterchoose : StatusEffect
    {

        protected override void OnAdded(Unit unit)
        {
            Count = 0;
            base.HandleOwnerEvent(Battle.Predraw, this.OnPredraw);
            base.ReactOwnerEvent(Battle.Player.TurnStarted, new EventSequencedReactor<UnitEventArgs>(this.OnPlayerTurnStarted));

        }

        private void OnPredraw(CardEventArgs args)
        {
            // Only draws caused by the turn are cancelled; draws with any other cause go through.
            if (args.Cause == ActionCause.Turn)
            {
                NotifyActivating();
                Count++;

                args.CancelBy(this);
            }
        }

        public IEnumerable<BattleAction> OnPlayerTurnStarted(UnitEventArgs args)
        {
            if (Battle.DrawZone.Count > 0 && Count > 0)
            {
                // With Count 5 and 3 cards in the draw pile, the player must pick all 3, and Count
                // drops to 2 for the second pick.
                var top = System.Math.Min(Count, Battle.DrawZone.Count);
                Count -= top;
                var interaction = new SelectCardInteraction(top, top, Battle.DrawZone, SelectedCardHandling.DoNothing)
                {
                    Source = this
                };
                yield return new InteractionAction(interaction);
                var cards = interaction.SelectedCards;
                if (cards.Count > 0)
                {
                    foreach (Card card in cards)
                    {
                        yield return new MoveCardAction(card, CardZone.Hand);
                    }
                }
            }


            // The remainder is picked from every card not in hand, which can include the draw pile
            // and other zones. Because the minimum and maximum are equal, with Count 2 exactly 2
            // cards must be picked.
            int fieldcount = Battle.EnumerateAllCards().Where((Card c) => c.Zone != CardZone.Hand).Count();
            if (fieldcount > 0 && Count > 0)
            {
                var top = System.Math.Min(Count, fieldcount);
                var interaction = new SelectCardInteraction(top, top, Battle.EnumerateAllCards().Where((Card c) => c.Zone != CardZone.Hand), SelectedCardHandling.DoNothing)
                {
                    Source = this
                };
                yield return new InteractionAction(interaction);
                var cards = interaction.SelectedCards;
                if (cards.Count > 0)
                {
                    foreach (Card card in cards)
                    {
                        yield return new MoveCardAction(card, CardZone.Hand);
                    }
                }
            }
            Count = 0;
        }
    }
}
