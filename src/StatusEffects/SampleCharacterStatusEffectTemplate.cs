using LBoL.ConfigData;
using LBoLEntitySideloader.Entities;
using LBoLEntitySideloader.Resource;
using SampleCharacterMod.Config;
using SampleCharacterMod.ImageLoader;
using SampleCharacterMod.Localization;
using UnityEngine;

namespace SampleCharacterMod.StatusEffects
{
    /// <summary>
    /// Shared base for the status effects. ID, localization and sprite are all resolved from the
    /// concrete definition passed as this; a Def that sets nothing keeps the default config.
    /// </summary>
    public abstract class SampleCharacterStatusEffectTemplate : StatusEffectTemplate
    {
        public override IdContainer GetId()
            => SampleCharacterDefaultConfig.DefaultID(this);

        public override LocalizationOption LoadLocalization()
            => SampleCharacterLocalization.StatusEffectsBatchLoc.AddEntity(this);

        public override Sprite LoadSprite()
            => SampleCharacterImageLoader.LoadStatusEffectLoader(this);

        public override StatusEffectConfig MakeConfig()
            => GetDefaultStatusEffectConfig();

        public static StatusEffectConfig GetDefaultStatusEffectConfig()
            => SampleCharacterDefaultConfig.DefaultStatusEffectConfig();
    }
}
