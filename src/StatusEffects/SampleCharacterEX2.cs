using LBoL.Core;
using LBoL.Core.Cards;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using LBoL.Core.Randoms;
using LBoL.Base.Extensions;
using LBoL.EntityLib.StatusEffects.ExtraTurn;

using LBoLEntitySideloader.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace SampleCharacterMod.StatusEffects
{
    /// <summary>
    /// The upgraded SampleCharacterEX1: during its own extra turn, it offers a pick of two from
    /// three rare cards.
    /// </summary>
    [EntityLogic(typeof(SampleCharacterEX2Def))]
    public sealed class SampleCharacterEX2 : ExtraTurnPartner
    {

        protected override void OnAdded(Unit unit)
        {
            base.ThisTurnActivating = false;
            // Same rule as SampleCharacterEX1: only a regular extra turn, and only if this is the
            // partner returned for the player.
            base.HandleOwnerEvent(base.Battle.Player.TurnStarting, delegate { if (Battle.Player.IsExtraTurn && !Battle.Player.IsSuperExtraTurn && Battle.Player.GetStatusEffectExtend<ExtraTurnPartner>() == this) { ThisTurnActivating = true; } });
            base.ReactOwnerEvent<UnitEventArgs>(base.Owner.TurnStarted, new EventSequencedReactor<UnitEventArgs>(this.OnOwnerTurnStarted));
        }
        private IEnumerable<BattleAction> OnOwnerTurnStarted(UnitEventArgs args)
        {
            var list = Battle.RollCards(new CardWeightTable(RarityWeightTable.OnlyRare, OwnerWeightTable.Valid, CardTypeWeightTable.CanBeLoot), 3).ToList();
            if (ThisTurnActivating)
            {
                SelectCardInteraction interaction = new SelectCardInteraction(2, 2, list, SelectedCardHandling.DoNothing)
                {
                    Source = this
                };
                yield return new InteractionAction(interaction);
                foreach (var card in interaction.SelectedCards)
                {
                    // Each picked card is marked ethereal and exile before it is added to the hand.
                    card.IsEthereal = true;
                    card.IsExile = true;
                    yield return new AddCardsToHandAction(card);
                }
            }
            yield break;
        }
    }
}
