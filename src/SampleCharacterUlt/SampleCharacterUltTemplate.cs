using HarmonyLib;
using LBoL.Core;
using LBoL.Core.Units;
using LBoL.ConfigData;
using LBoL.Base;
using LBoL.Core.Battle;
using LBoL.EntityLib.Cards;
using LBoLEntitySideloader;
using LBoLEntitySideloader.Entities;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Resource;
using LBoL.Core.StatusEffects;
using LBoL.Core.Battle.BattleActions;
using UnityEngine;
using SampleCharacterMod.GunName;
using SampleCharacterMod.Config;
using SampleCharacterMod.Localization;
using SampleCharacterMod.ImageLoader;

namespace SampleCharacterMod.SampleCharacterUlt
{
    /// <summary>
    /// Shared base for the ultimates. ID, localization and sprite are all resolved from the
    /// concrete definition passed as this, so subclasses supply only their config and logic.
    /// </summary>
    public abstract class SampleCharacterUltTemplate : UltimateSkillTemplate
    {
        public override IdContainer GetId()
=> SampleCharacterDefaultConfig.DefaultID(this);

        // Add the Localization of each Ult
        // See: the class of CardLocalization for details and !!!Card Naming Rules!!!
        public override LocalizationOption LoadLocalization()
            => SampleCharacterLocalization.UltimateSkillsBatchLoc.AddEntity(this);

        // Add the Image of each Ult
        // See: the class of CardImageLoader for details and !!!Card Naming Rules!!!
        public override Sprite LoadSprite()
            => SampleCharacterImageLoader.LoadUltLoader(this);

        /// <summary>
        /// Subclasses start from this default config and change only the fields they set.
        /// </summary>
        public UltimateSkillConfig GetDefaulUltConfig()
            => SampleCharacterDefaultConfig.DefaultUltConfig();
    }
}
