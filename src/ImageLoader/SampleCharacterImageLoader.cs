/*
 * Turns a template's Id into the embedded resource name Id.png and loads it from the plug-in's
 * embedded source: a texture wrapped in CardImages for cards, a sprite for ultimate skills and
 * status effects.
 */
using LBoLEntitySideloader.Entities;
using LBoLEntitySideloader.Resource;
using UnityEngine;

namespace SampleCharacterMod.ImageLoader
{
    /// <summary>
    /// !!!Card Naming Rules!!!: every entity's image is "Id.png" among the embedded resources.
    /// </summary>
    public static class SampleCharacterImageLoader
    {
        public static CardImages LoadCardImages(CardTemplate cardTemplate)
        {
            return new CardImages(ResourceLoader.LoadTexture(cardTemplate.GetId() + ".png", BepinexPlugin.embeddedSource));
        }

        public static Sprite LoadUltLoader(UltimateSkillTemplate ultTemplate)
        {
            return ResourceLoader.LoadSprite(ultTemplate.GetId() + ".png", BepinexPlugin.embeddedSource);
        }

        public static Sprite LoadStatusEffectLoader(StatusEffectTemplate statusEffectTemplate)
        {
            return ResourceLoader.LoadSprite(statusEffectTemplate.GetId() + ".png", BepinexPlugin.embeddedSource);
        }
    }
}
