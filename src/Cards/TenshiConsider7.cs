/*
 * A card effect that, when played, puts six randomly chosen status effects on the player. The
 * class is tied to its data definition through the EntityLogic attribute and overrides Actions
 * from SampleCharacterCard. Actions builds a local table that pairs status effect types with the
 * level to apply. It then draws one entry from that table six times with the run's BattleRng, and
 * yields an ApplyStatusEffectAction aimed at Battle.Player after each draw. No state is kept
 * between plays except what the shared battle random stream carries forward.
 */
using LBoL.Base;
using LBoL.Base.Extensions;
using LBoL.Core;
using LBoL.Core.Battle;
using LBoL.Core.Battle.BattleActions;
using LBoL.Core.Battle.Interactions;
using LBoL.Core.Cards;
using LBoL.Core.Randoms;
using LBoL.Core.StatusEffects;
using LBoL.Core.Stations;
using LBoL.Core.Units;
using LBoL.EntityLib.Adventures.Common;
using LBoL.EntityLib.Adventures.Shared;
using LBoL.EntityLib.Cards.Character.Reimu;
using LBoL.EntityLib.Cards.Character.Sakuya;
using LBoL.EntityLib.Cards.Neutral.NoColor;
using LBoL.EntityLib.Cards.Neutral.TwoColor;
using LBoL.EntityLib.StatusEffects.Basic;
using LBoL.EntityLib.StatusEffects.Cirno;
using LBoL.EntityLib.StatusEffects.Koishi;
using LBoL.EntityLib.StatusEffects.Marisa;
using LBoL.EntityLib.StatusEffects.Neutral.Black;
using LBoL.EntityLib.StatusEffects.Neutral.Blue;
using LBoL.EntityLib.StatusEffects.Neutral.Green;
using LBoL.EntityLib.StatusEffects.Neutral.MultiColor;
using LBoL.EntityLib.StatusEffects.Neutral.Red;
using LBoL.EntityLib.StatusEffects.Neutral.TwoColor;
using LBoL.EntityLib.StatusEffects.Neutral.White;
using LBoL.EntityLib.StatusEffects.Reimu;
using LBoL.EntityLib.StatusEffects.Sakuya;
using LBoL.Presentation;
using LBoL.Presentation.Bullets;
using LBoL.Presentation.UI;
using LBoL.Presentation.UI.ExtraWidgets;
using LBoL.Presentation.UI.Panels;
using LBoL.Presentation.UI.Transitions;
using LBoL.Presentation.UI.Widgets;
using LBoLEntitySideloader.Attributes;
using LBoLEntitySideloader.Entities;
using SampleCharacterMod.Cards.Template;
using SampleCharacterMod.StatusEffects;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace SampleCharacterMod.Cards
{
    // 通过指定类型的Def来引用本卡牌的卡牌信息
    [EntityLogic(typeof(TenshiConsider7Def))]
    public sealed class TenshiConsider7 :SampleCharacterCard
    {
        /// <summary>
        /// Takes no arguments and sets no fields, so everything the card shows or costs comes from
        /// the definition type named in the attribute.
        /// </summary>
        public TenshiConsider7() { }

        /// <summary>
        /// This is an iterator method, so none of its body runs until the battle starts enumerating
        /// it. Each yielded action is handed out before the code after that yield runs. The table
        /// below is rebuilt on every enumeration, so editing it affects only future plays. The
        /// result never depends on the selected target: every yielded action is aimed at the
        /// player.
        /// </summary>
        protected override IEnumerable<BattleAction> Actions(UnitSelector selector, ManaGroup consumingMana, Interaction precondition)
        {
            // Each tuple is (status effect type, level). Item1 is passed as the type to apply and
            // Item2 as the level. Almost every entry uses level 1. Only EvilMaidDoubleAttack and
            // FrostArmor use level 2, so drawing FrostArmor applies it at level 2, not 1. Adding
            // an entry makes it one more candidate for every draw, and removing one takes it out
            // of every draw. Entries are not weighted: a type listed once gets one slot in the
            // sample like every other entry.
            List<(Type, int)> Statuses = new List<(Type, int)>
            {
                (typeof(SampleCharacter353), 1),//零勇,三勇
                (typeof(SampleCharacter355), 1),//零忍，三圣
                (typeof(SampleCharacter315), 1),//正蛛（卡牌随机牌库无正蛛？）
                (typeof(Grace), 1),//肯定
                (typeof(Graze), 1),//擦弹
                (typeof(Firepower), 1),//输出
                (typeof(Spirit), 1),
                (typeof(Invincible), 1),
                (typeof(Electric), 1),
                (typeof(NextAttackUp), 1),
                (typeof(NextTurnGainBlock), 1),
                (typeof(NextTurnGainGraze), 1),
                (typeof(NextTurnGainShield), 1),
                (typeof(TempElectric), 1),
                (typeof(Vampire), 1),
                (typeof(Reflect), 1),
                (typeof(Burst), 1),
                (typeof(SampleCharacterC61), 1),
                (typeof(Amulet), 1),
                (typeof(ChargingBoostStatusEffect), 1),
                (typeof(SpiritBoostStatusEffect), 1),
                (typeof(SampleCharacterC111), 1),
                (typeof(BasicFollowUpStatusEffect), 1),
                (typeof(SampleCharacterC151), 1),
                (typeof(SampleCharacterC161), 1),
                (typeof(SampleCharacterC171), 1),
                (typeof(SampleCharacterchoose), 1),
                (typeof(SampleCharacterEX1), 1),
                (typeof(SampleCharacterEX2), 1),
                (typeof(SampleCharacterTurnGainSpiritSe), 1),
                (typeof(DoubleLianhuadieSe), 1),
                (typeof(BoliDajiejieSe), 1),
                (typeof(AutoQumobangSe), 1),
                (typeof(BoliPhantomSe), 1),
                (typeof(DanceAroundLakeSe), 1),
                (typeof(EvilTuiZhiSe), 1),
                (typeof(FreeFlySe), 1),
                (typeof(HuanxiangBlockSe), 1),
                (typeof(JiangshenSe), 1),
                (typeof(MomentPowerSe), 1),
                (typeof(ReimuEvilTerminatorSe), 1),
                (typeof(ReimuFestivalSe), 1),
                (typeof(ReimuFreeAttackSe), 1),
                (typeof(ReimuGraceSe), 1),
                (typeof(ReimuShrineSe), 1),
                (typeof(ReimuSilenceSe), 1),
                (typeof(ReverseJiejieSe), 1),
                (typeof(SenluoJiejieSe), 1),
                (typeof(TaijiLiangyiSe), 1),
                (typeof(YinyangXueyinSe), 1),
                (typeof(LearnAstrologySe), 1),
                (typeof(MasterOfCollectionSe), 1),
                (typeof(PoisonPotionSe), 1),
                (typeof(PotionBaseDamageSe), 1),
                (typeof(PotionDefenseSe), 1),
                (typeof(PotionJungleSe), 1),
                (typeof(SolarSystemSe), 1),
                (typeof(SplitPotionSe), 1),
                (typeof(UpgradePotionSe), 1),
                (typeof(ColdPotionSe), 1),
                (typeof(AutoKnifeSe), 1),
                (typeof(BladePowerSe), 1),
                (typeof(DangerousMagicianSe), 1),
                (typeof(EvilMaidDoubleAttack), 2),
                (typeof(EvilMaidSe), 1),
                (typeof(GainKnifeSe), 1),
                (typeof(KnifeDamageUpSe), 1),
                (typeof(KnifeWithLockedOn), 1),
                (typeof(MihuanJackSe), 1),
                (typeof(PerfectServantUSe), 1),
                (typeof(PerfectServantWSe), 1),
                (typeof(SakuyaInvestigateSe), 1),
                (typeof(SakuyaKillerSe), 1),
                (typeof(SilverBladeSe), 1),
                (typeof(SpecialClockSe), 1),
                (typeof(StopTimeSe), 1),
                (typeof(TimeAuraSe), 1),
                (typeof(TimeMagicSe), 1),
                (typeof(ColdHeartedSe), 1),
                (typeof(ColdUp), 1),
                (typeof(ExtraBlizzard), 1),
                (typeof(ExtraDraw), 1),
                (typeof(FairyTreeSe), 1),
                (typeof(ForeverCoolSe), 1),
                (typeof(FreezeBulletSe), 1),
                (typeof(FriendDrawSe), 1),
                (typeof(FrostArmor), 2),
                (typeof(FrozenThroneSe), 1),
                (typeof(IceMatrixSe), 1),
                (typeof(Immune), 1),
                (typeof(MaidFriendSe), 1),
                (typeof(MaxHandSe), 1),
                (typeof(MinengZhuruSe), 1),
                (typeof(MoreFriendsSe), 1),
                (typeof(NextTurnColdAll), 1),
                (typeof(StarFriendSe), 1),
                (typeof(SummerFlowerSe), 1),
                (typeof(WhiteWorldSe), 1),
                (typeof(ButterflyDreamSe), 1),
                (typeof(GainInspirationSe), 1),
                (typeof(Inspiration), 1),
                (typeof(KoishiDnaSe), 1),
                (typeof(KoishiPhoneSe), 1),
                (typeof(LunaticPassionSe), 1),
                (typeof(MoodChangeBlockSe), 1),
                (typeof(NextTurnPassion), 1),
                (typeof(PassionDrawSe), 1),
                (typeof(SelfControlSe), 1),
                (typeof(UpgradePeace), 1),
                (typeof(BailianBlackSe), 1),
                (typeof(DreamExpressSe), 1),
                (typeof(GrimoireStudySe), 1),
                (typeof(ShannvAbilitySe), 1),
                (typeof(MoreDraw), 1),
                (typeof(YonglinCardSe), 1),
                (typeof(CommonFireSe), 1),
                (typeof(HuiyeManaSe), 1),
                (typeof(RangziFanshuSe), 1),
                (typeof(BailianFireSe), 1),
                (typeof(JinziDoppelgangerSe), 1),
                (typeof(YukariFriendSe), 1),
                (typeof(ZhenmiaowanAbilitySe), 1),
                (typeof(MeihongFireSe), 1),
                (typeof(MeihongPowerSe), 1),
                (typeof(BailianMagicSe), 1),
                (typeof(BlackPoisonSe), 1),
                (typeof(HekaHellRainSe), 1),
                (typeof(KokoroDanceSe), 1),
                (typeof(MeilingAbilitySe), 1),
                (typeof(ModuoluoFireSe), 1),
                (typeof(RainbowMarketSe), 1),
                (typeof(RinDrawSe), 1),
                (typeof(SanaeSummonGodSe), 1),
                (typeof(SeeFengshuiSe), 1),
                (typeof(TianziRockSe), 1),
                (typeof(TodayYesterdaySe), 1),
                (typeof(YachieDefendSe), 1),
                (typeof(YinyangQueenSe), 1),
                (typeof(YonglinUpgradeSe), 1),
                (typeof(YouxiangWakeSe), 1),
                (typeof(ZhenmiaowanAttackSe), 1),
                (typeof(LoseSpiritSe), 1),
                (typeof(MoonWorldSe), 1),
                (typeof(YukariFlyObjectSe), 1),
            };
            // 核心步骤：获取sample一个随机技能并施加

            // 技能施加
            (Type, int) status = Statuses.Sample(base.GameRun.BattleRng);
            // First of six draws. Sample picks one entry of the list using GameRun.BattleRng, so
            // the outcome follows the battle's seeded random stream. A replayed battle that
            // reaches this point with the same random state picks the same entry. Only the type
            // and level from the tuple vary. The other arguments are identical on all six calls.
            yield return new ApplyStatusEffectAction(status.Item1, Battle.Player, status.Item2, 0, 0, null, 0f, true);
            // Second draw. The list is never changed after a pick, so an entry drawn before is
            // still available, and the same status type can be applied twice or more in one play.
            // This Sample call runs only when the consumer asks for the next action, that is,
            // after the first action has been yielded.
            status = Statuses.Sample(base.GameRun.BattleRng);
            // Applies the second pick. Every call targets Battle.Player, whichever unit the
            // selector points at.
            yield return new ApplyStatusEffectAction(status.Item1, Battle.Player, status.Item2, 0, 0, null, 0f, true);
            // Third draw, again from the full, unchanged list with the same random source.
            status = Statuses.Sample(base.GameRun.BattleRng);
            // Applies the third pick with the level stored in its tuple.
            yield return new ApplyStatusEffectAction(status.Item1, Battle.Player, status.Item2, 0, 0, null, 0f, true);
            // Fourth draw. Each draw advances BattleRng once more. Adding or removing a draw
            // therefore shifts every later random result in the battle that uses this stream.
            status = Statuses.Sample(base.GameRun.BattleRng);
            // Applies the fourth pick.
            yield return new ApplyStatusEffectAction(status.Item1, Battle.Player, status.Item2, 0, 0, null, 0f, true);
            // Fifth draw. It is independent of the earlier picks except through the shared random
            // state.
            status = Statuses.Sample(base.GameRun.BattleRng);
            // Applies the fifth pick.
            yield return new ApplyStatusEffectAction(status.Item1, Battle.Player, status.Item2, 0, 0, null, 0f, true);
            // Sixth and last draw. Six draws in total means up to six different status types, or
            // fewer distinct ones when repeats occur.
            status = Statuses.Sample(base.GameRun.BattleRng);
            // Applies the last pick. After this yield the iterator ends, and the card produces no
            // further actions.
            yield return new ApplyStatusEffectAction(status.Item1, Battle.Player, status.Item2, 0, 0, null, 0f, true);

        }
    }
}
