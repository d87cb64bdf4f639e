/*
 * Abstract base for the mod's card definitions, supplying what each definition would otherwise
 * repeat. The id comes from DefaultID for the concrete class, images from
 * SampleCharacterImageLoader and localization from the shared CardsBatchLoc batch. Subclasses
 * build their config by starting from GetCardDefaultConfig and filling in fields.
 */
using LBoLEntitySideloader;
using LBoLEntitySideloader.Entities;
using LBoLEntitySideloader.ExtraConfigs;
using LBoLEntitySideloader.Resource;
using SampleCharacterMod.ImageLoader;
using static SampleCharacterMod.Config.SampleCharacterDefaultConfig;
using static SampleCharacterMod.ImageLoader.SampleCharacterImageLoader;
using static SampleCharacterMod.Localization.SampleCharacterLocalization;
using CardConfig = LBoL.ConfigData.CardConfig;
using LBoLEntitySideloader.Attributes;
using SampleCharacterMod.GunName;
using SampleCharacterMod.Cards.Template;
namespace SampleCharacterMod.Cards.Template
{
    public abstract class SampleCharacterCardTemplate : CardTemplate
    {
        public override IdContainer GetId()
        {
            return DefaultID(this);
        }

        public override CardImages LoadCardImages()
        {
            return SampleCharacterImageLoader.LoadCardImages(this);
        }

        public override LocalizationOption LoadLocalization()
        {
            return CardsBatchLoc.AddEntity(this);
        }

        /// <summary>
        /// Public wrapper so each subclass's MakeConfig can start from the shared default config.
        /// </summary>
        public CardConfig GetCardDefaultConfig()
        {
            return CardDefaultConfig();
        }
    }
}
