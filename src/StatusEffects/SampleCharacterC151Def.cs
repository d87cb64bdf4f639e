/*
 * Builds the config for a status effect entity from the shared default, with a counter turned on
 * and Spirit shown as a related effect.
 */
using HarmonyLib;
using System.Collections.Generic;
using LBoLEntitySideloader;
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

namespace SampleCharacterMod.StatusEffects
{
    public sealed class SampleCharacterC151Def : SampleCharacterStatusEffectTemplate
    {
        // SE have a few diffrences than Cards
        public override StatusEffectConfig MakeConfig()
        {
            // Starting from the shared default means only the fields set below differ from this
            // mod's other status effect configs.
            var c = GetDefaultStatusEffectConfig();
            // Status effects shown alongside this one's description.
            c.RelativeEffects = new List<string>()
            {
                nameof(Spirit),
            };
            // The counter lets the effect show a stack number alongside its icon.
            c.HasCount = true;
            return c;
        }
    }
}
