/*
 * Defines a positive status effect that counts the owner's attack cards that deal damage and, at
 * the owner's next turn start, turns that count into temporary Firepower and Spirit before
 * removing itself. The count starts from whatever amount the effect was applied with, each
 * qualifying damage event adds one to it, and the turn-start handler reads it.
 */
using HarmonyLib;
using System.Collections.Generic;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Attributes;
using UnityEngine;
using LBoL.Core;
using LBoL.Core.Units;
using LBoL.Core.Cards;
using LBoL.ConfigData;
using LBoL.Base;
using LBoL.Core.StatusEffects;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.EntityLib.StatusEffects.Enemy;
using LBoL.EntityLib.StatusEffects.Basic;
using LBoL.EntityLib.Cards;
using LBoL.EntityLib.Cards.Character.Cirno;
using LBoL.Presentation;
using LBoL.Presentation.UI.Panels;
using LBoL.Presentation.UI.Widgets;
using SampleCharacterMod.Config;
using SampleCharacterMod.Localization;
using SampleCharacterMod.ImageLoader;
using System;
using LBoL.EntityLib.StatusEffects.Neutral.White;
using LBoL.EntityLib.StatusEffects.Neutral.Black;

namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterC101Def : SampleCharacterStatusEffectTemplate
    {
        // SE have a few diffrences than Cards
        public override StatusEffectConfig MakeConfig()
        {
            var c = GetDefaultStatusEffectConfig();
            // Status effects shown alongside this one's description.
            c.RelativeEffects = new List<string>()
            {
                nameof(Spirit),
            };
            c.HasCount = true;
            c.Type = LBoL.Base.StatusEffectType.Positive;
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterC101Def))]
    public sealed class SpiritBoostStatusEffect : StatusEffect
    {
        protected override void OnAdded(Unit unit)
        {
            // Counting is tied to the owner's total-damage event, so only attacks that actually
            // produce that event raise the count.
            base.ReactOwnerEvent<StatisticalDamageEventArgs>(base.Owner.StatisticalTotalDamageDealt, new(this.OnOwnerDamageDealt));
            // A plain handler is used for turn start because it queues its actions through React
            // instead of yielding them.
            base.HandleOwnerEvent<UnitEventArgs>(base.Owner.TurnStarted, new(this.OnOwnerTurnStarted));
        }
        private IEnumerable<BattleAction> OnOwnerDamageDealt(StatisticalDamageEventArgs args)
        {
            // Only damage caused by a card counts, and the source must cast to an Attack card; the
            // as-cast gives null for any other source type, which the null check skips.
            if (args.Cause == ActionCause.Card)
            {
                var card = args.ActionSource as Card;
                if (card != null && card.CardType == CardType.Attack)
                {
                    NotifyActivating();
                    this.Count++;
                }
            }
            yield break;
        }

        private void OnOwnerTurnStarted(UnitEventArgs args)
        {
            // Both buffs are twice the count: with Count 3 the owner gets 6 temporary Firepower
            // and 6 temporary Spirit.
            this.React(new ApplyStatusEffectAction<TempFirepower>(this.Owner, this.Count*2, null, null, null, 0f, true));
            this.React(new ApplyStatusEffectAction<TempSpirit>(this.Owner, this.Count * 2, null, null, null, 0f, true));
            // The removal is queued after both buffs, so the count is converted on a single turn
            // start.
            this.React(new RemoveStatusEffectAction(this, true, 0.1f));
        }
    }
}
