/*
 * Defines a positive status effect that gives the player block and shield whenever a defense card
 * is used in battle. The definition class marks the type Positive, adds a counter and lists Spirit
 * as related. The logic class subscribes to the battle's card-used event in OnAdded, and the
 * reactor yields the two cast actions only for defense cards.
 */
using HarmonyLib;
using System.Collections.Generic;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Attributes;
using UnityEngine;
using LBoL.Core;
using LBoL.Core.Units;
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
    public sealed class SampleCharacterC111Def : SampleCharacterStatusEffectTemplate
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
            // Being Positive also puts it among the effects the single-target ultimate strips from
            // an enemy it hits.
            c.Type = LBoL.Base.StatusEffectType.Positive;
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterC111Def))]
    public sealed class SampleCharacterC111 : StatusEffect
    {
        protected override void OnAdded(Unit unit)
        {
            // This subscribes to Battle.CardUsed rather than an owner event, so it reacts to every
            // card use the battle reports.
            base.ReactOwnerEvent<CardUsingEventArgs>(base.Battle.CardUsed, new(this.OnCardUsed));
        }

        private IEnumerable<BattleAction> OnCardUsed(CardUsingEventArgs args)
        {
            if (args.Card.CardType == CardType.Defense)
            {
                this.NotifyActivating();
                // Both amounts come from Level: at Level 3, one defense card gives 3 block and
                // then 3 shield, as two separate casts on the player.
                yield return new CastBlockShieldAction(base.Battle.Player, new BlockInfo(base.Level, BlockShieldType.Direct), false);
                yield return new CastBlockShieldAction(base.Battle.Player, new ShieldInfo(base.Level, BlockShieldType.Direct), false);
            }
            // Non-defense cards fall through to here and produce no actions.
            yield break;
        }
    }
}
