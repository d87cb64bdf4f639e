/*
 * Registers a status effect whose definition keeps the template's config and localization but
 * supplies no sprite. It is paired with a logic class that adds no behaviour of its own.
 */
using HarmonyLib;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Attributes;
using UnityEngine;
using LBoL.Core;
using LBoL.Core.Units;
using LBoL.ConfigData;
using LBoL.Base;
using LBoL.Base.Extensions;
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

namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterEnhanceSeDef : SampleCharacterStatusEffectTemplate
    {
        /// <summary>
        /// This overrides the template's LoadSprite to return null, so no image is supplied for
        /// this effect.
        /// </summary>
        public override Sprite LoadSprite()
    => null;
    }

    [EntityLogic(typeof(SampleCharacterEnhanceSeDef))]
    public sealed class SampleCharacterEnhanceSe : StatusEffect
    {
    }
}
