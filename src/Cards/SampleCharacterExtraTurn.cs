/*
 * Plays an extra-turn card by granting one level of ExtraTurn, adding the sample character's EX1
 * status when not upgraded or EX2 when upgraded, then requesting the end of the player's turn. If
 * the base class reports the card as Limited, the player also takes one level of TimeIsLimited.
 */
using System.Collections.Generic;
using LBoL.Base;
using LBoL.ConfigData;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Cards;
using LBoL.Core.StatusEffects;
using LBoL.Core.Units;
using LBoL.EntityLib.Cards;
using LBoL.EntityLib.StatusEffects.Reimu;
using LBoL.EntityLib.StatusEffects.Enemy.Yukari;
using LBoL.EntityLib.StatusEffects.ExtraTurn;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.StatusEffects;

namespace SampleCharacterMod.Cards
{
    [LBoLEntitySideloader.Attributes.EntityLogic(typeof(SampleCharacterExtraTurnDef))]
    public sealed class SampleCharacterExtraTurn : LimitedStopTimeCard
    {
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
     
            yield return BuffAction<ExtraTurn>(1);
            if (Battle == null || IsUpgraded == false) {yield return new ApplyStatusEffectAction<SampleCharacterEX1>(Battle.Player);}
            if (Battle == null || IsUpgraded)
            {yield return new ApplyStatusEffectAction<SampleCharacterEX2>(Battle.Player);}
            // The turn-end request comes after the statuses, so they are already on the player
            // when the turn is asked to close.
            yield return new RequestEndPlayerTurnAction();
            if (Limited)
            {
                yield return DebuffAction<TimeIsLimited>(Battle.Player, 1, 0, 0, 0, true);
            }
        }
    }
}
