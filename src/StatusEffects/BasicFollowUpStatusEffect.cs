/*
 * Defines a status effect that, at the start of its owner's next turn, puts one token card into
 * hand and then removes itself. The definition class builds the config from the shared default,
 * turns on a counter and lists Spirit as a related effect. The logic class subscribes to the
 * owner's turn start in OnAdded and does all its work in that reactor.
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
using SampleCharacterMod.Cards;
using LBoL.EntityLib.StatusEffects.Neutral.White;
using LBoL.EntityLib.StatusEffects.Neutral.Black;

namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterC131Def : SampleCharacterStatusEffectTemplate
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
            return c;
        }
    }

    [EntityLogic(typeof(SampleCharacterC131Def))]
    public sealed class BasicFollowUpStatusEffect : StatusEffect
    {
        protected override void OnAdded(Unit unit)
        {
            // A reactor is used because the turn-start work is a sequence of battle actions
            // yielded in order.
            base.ReactOwnerEvent<UnitEventArgs>(base.Owner.TurnStarted, new(this.OnOwnerTurnStarted));
        }

        private IEnumerable<BattleAction> OnOwnerTurnStarted(UnitEventArgs args)
        {
            // The count is never read, so one token is added whatever the stack size, and the
            // removal that follows means this fires on only one turn start.
            yield return new AddCardsToHandAction(Library.CreateCards<SampleCharacterToken>(1, false), AddCardsType.Normal, false);
            yield return new RemoveStatusEffectAction(this, true, 0.1f);
        }
    }
}
