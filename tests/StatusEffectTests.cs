/*
 * Sets up one status effect at a time, by playing a card, drawing one or applying the effect
 * directly. It then drives turns with end and checks levels, counts, HP and zones. Reaction damage
 * comes from drawing SampleCharacterC18, whose hit equals the player's max HP (80 by default), so
 * the 160 and 340 below are that 80 doubled. Many tests also check that a one-turn effect has left
 * the player by the next turn start.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Status effects that react to turns, draws, cards and damage.</summary>
    public class StatusEffectTests : HostTest
    {
        private const string Mana = "mana PPPPPPPPPPPPPPPPPPPP";

        /// <summary>
        /// Joins the cards' text forms, which are their ids.
        /// </summary>
        private string Hand => string.Join(", ", Host.Battle.Hand);

        [Fact]
        public void C6_multiplies_reaction_damage_by_2_to_the_cards_used_and_ends_the_turn_at_7()
        {
            Run($"{Mana}\nhand SampleCharacterC6\nplay SampleCharacterC6\ndeck SampleCharacterC18\ndraw", "--enemies 2 --enemy-hp 500");
            Assert.Equal(new[] { 99, 99 }, new[] { "Firepower", "Spirit" }.Select(id => Se(Enemy(1), id).Level));
            // C6 is the only card used so far, so C18's 80 is doubled once: 500 − 160 = 340.
            Assert.Equal(340, Enemy(0).Hp);
            for (var i = 0; i < 6; i++)
            {
                Host.Execute("hand SampleCharacterAttackR");
                Host.Execute("play SampleCharacterAttackR");
                // C6 was the first card used, so at i = 5 the sixth AttackR is the seventh card
                // and the turn moves on to turn 2.
                Assert.Equal(i < 5 ? 1 : 2, Host.Battle.TurnNumber);
            }
            // The effect is gone once that turn has ended.
            Assert.Null(Se(Player, "SampleCharacterC61"));
        }

        [Fact]
        public void C8_gives_4_more_Charging_at_the_next_turn_start_then_goes()
        {
            Run($"{Mana}\nhand SampleCharacterC8\nplay SampleCharacterC8");
            Assert.Equal((10, 4), (Se(Player, "TempFirepowerNegative").Level, Se(Player, "Charging").Level));
            Host.Execute("end");
            // The next turn start adds 4 (4 → 8) and removes the boost; the turn after adds
            // nothing.
            Assert.Equal(8, Se(Player, "Charging").Level);
            Assert.Null(Se(Player, "ChargingBoostStatusEffect"));
            Host.Execute("end");
            Assert.Equal(8, Se(Player, "Charging").Level);
        }

        [Fact]
        public void C10_counts_the_hits_of_Attack_cards_and_gives_twice_that_at_the_next_turn_start()
        {
            Run($"{Mana}\nhand SampleCharacterC10\nplay SampleCharacterC10\nhand SampleCharacterMultiAttack\nplay SampleCharacterMultiAttack\nult SampleCharacterUltB");
            // MultiAttack's 3 hits count; UltB is not a card and adds none.
            Assert.Equal(3, Se(Player, "SpiritBoostStatusEffect").Count);
            Host.Execute("end");
            // Twice the count, 2 × 3 = 6 of each, arrives at the next turn start.
            Assert.Equal((6, 6), (Se(Player, "TempFirepower").Level, Se(Player, "TempSpirit").Level));
            Assert.Null(Se(Player, "SpiritBoostStatusEffect"));
        }

        [Fact]
        public void C13_ends_the_turn_and_the_next_turn_brings_tokens_that_play()
        {
            Run($"{Mana}\nhand SampleCharacterC13\nplay SampleCharacterC13");
            // C13 ends the turn on the spot, so turn 2 has begun and the token is already in hand.
            Assert.Equal(2, Host.Battle.TurnNumber);
            Assert.Contains("SampleCharacterToken", Hand);
            Assert.Null(Se(Player, "BasicFollowUpStatusEffect"));
            Host.Execute("play SampleCharacterToken");
            // The token deals 5 (100 → 95) and exiles itself.
            Assert.Equal(95, Enemy(0).Hp);
            Assert.Equal("SampleCharacterToken", string.Join(", ", Host.Battle.ExileZone));

            Run($"{Mana}\nhand SampleCharacterC13+\nplay SampleCharacterC13+\nend");
            // The upgraded C13 brings two tokens; counting across all zones holds wherever they
            // have gone.
            Assert.Equal("SampleCharacterToken, SampleCharacterToken", string.Join(", ", Host.Battle.EnumerateAllCards().Where(c => c.Id == "SampleCharacterToken")));
        }

        [Fact]
        public void C16_locks_on_every_enemy_by_the_missing_HP_at_turn_end_and_not_at_full_HP()
        {
            Run($"{Mana}\nhand SampleCharacterC16\nplay SampleCharacterC16\nend", "--enemies 2 --enemy-attack 6");
            // At the first turn end the player is at full HP, so nothing is given and the effect
            // still leaves.
            Assert.Empty(Enemy(0).StatusEffects);
            Assert.Null(Se(Player, "SampleCharacterC161"));

            Host.Execute("hand SampleCharacterC16");
            Host.Execute("play SampleCharacterC16");
            Host.Execute("end");
            // Two enemies hit for 6 after the first end, so 12 HP is missing at the second and
            // each enemy gets LockedOn 12.
            Assert.All(Host.Battle.EnemyGroup.All, e => Assert.Equal(12, Se(e, "LockedOn").Level));
            Host.Execute("end");
            // Nothing more is added at the next end, because the effect lasts for one turn end
            // only.
            Assert.Equal(12, Se(Enemy(0), "LockedOn").Level);
        }

        [Fact]
        public void C17_gives_Spirit_and_Firepower_by_the_exile_count_and_takes_Firepower_and_HP_at_turn_end()
        {
            Run($"{Mana}\nhand SampleCharacterToken\nhand SampleCharacterToken\nplay SampleCharacterToken\nplay SampleCharacterToken\nhand SampleCharacterC17\nplay SampleCharacterC17\nend");
            // Two tokens played and exiled give Spirit and Firepower 2. At turn end the effect
            // takes back 2 Firepower, as FirepowerNegative, and 2 HP (80 → 78).
            Assert.Equal(78, Player.Hp);
            Assert.Equal(new[] { 2, 2, 2 }, new[] { "FirepowerNegative", "Spirit", "Firepower" }.Select(id => Se(Player, id).Level));
        }

        [Fact]
        public void C18_on_draw_sets_HP_hits_every_enemy_by_max_HP_heals_half_and_refills_HP_on_a_kill()
        {
            Run("deck SampleCharacterC18+\ndraw", "--enemies 2");
            // Each enemy takes the player's max HP, 80: 100 → 20.
            Assert.All(Host.Battle.EnemyGroup.All, e => Assert.Equal(20, e.Hp));
            Assert.Equal(45, Player.Hp);
            Host.Execute("end");
            Assert.Null(Se(Player, "SampleCharacterC181"));

            // UltB first takes enemy 0 to 70, so 70 damage (the max HP) kills it, while enemy 1
            // drops from 100 to 30.
            Run("ult SampleCharacterUltB 0\napply Servant 0\ndeck SampleCharacterC18\ndraw", "--enemies 2 --hp 70");
            Assert.Equal(new[] { 0, 30 }, Host.Battle.EnemyGroup.All.Select(e => e.Hp));
            // HP is set to 1 and then healed by half of 70, which is 35; there is no refill
            // because the kill was a Servant.
            Assert.Equal(1 + 35, Player.Hp);
            Run("ult SampleCharacterUltB 0\ndeck SampleCharacterC18\ndraw", "--enemies 2 --hp 70");
            // Without the Servant, the kill refills HP to the full 70.
            Assert.Equal(70, Player.Hp);
        }

        [Fact]
        public void SampleCharacter315_cancels_the_first_death_only_and_then_brings_NextTurnLoseGame()
        {
            Run($"{Mana}\nhand SampleCharacterBlockAndBarrier\nplay SampleCharacterBlockAndBarrier\nend", "--hp 30 --enemy-attack 30");
            // The death is cancelled and NextTurnLoseGame follows; at the next end the player dies
            // and the battle is lost, after which end is refused.
            Assert.True(Player.IsAlive);
            Assert.Equal(30, Player.Hp);
            Assert.NotNull(Se(Player, "NextTurnLoseGame"));
            Host.Execute("end");
            Assert.False(Player.IsAlive);
            Assert.EndsWith("Player dies\nBattle ends: lost", Logs);
            Assert.StartsWith("error:", Host.Execute("end"));
        }

        [Fact]
        public void SampleCharacterchoose_cancels_turn_draws_and_picks_that_many_at_the_next_turn_start()
        {
            Run($"{Mana}\ndeck SampleCharacterAttackR\ndeck SampleCharacterAttackW\ndeck SampleCharacterBlockU\nhand SampleCharacterDraw\nplay SampleCharacterDraw\nend");
            Assert.Empty(Host.Battle.Hand);
            // The five turn draws are held as the count, and the three deck cards wait in the draw
            // zone.
            Assert.Equal(5, Se(Player, "SampleCharacterchoose").Count);
            Assert.Equal(3, Host.Battle.DrawZone.Count);
            Host.Execute("draw 3");
            Host.Execute("end");
            Assert.Equal("SampleCharacterBlockU, SampleCharacterAttackW, SampleCharacterAttackR", Hand);
            Assert.Empty(Host.Battle.DiscardZone);
        }

        [Fact]
        public void ExtraTurn_gives_an_extra_turn_in_which_EX1_offers_one_rare_card_ethereal_and_exile()
        {
            Run($"{Mana}\nhand SampleCharacterExtraTurn\nplay SampleCharacterExtraTurn", "--enemy-attack 5");
            Assert.True(Player.IsExtraTurn);
            // HP still at 80 shows the enemy's 5 has not landed yet; it lands at the end of the
            // extra turn (75).
            Assert.Equal(80, Player.Hp);
            var card = Assert.Single(Host.Battle.Hand);
            // EX1 offers exactly one card, rare, ethereal and exile; ending the turn exiles it and
            // removes EX1.
            Assert.True(card.IsEthereal && card.IsExile && card.Config.Rarity == LBoL.Base.Rarity.Rare);
            Host.Execute("end");
            Assert.Contains(card, Host.Battle.ExileZone);
            Assert.Null(Se(Player, "SampleCharacterEX1"));
            Assert.Equal(75, Player.Hp);

            Run($"{Mana}\nhand SampleCharacterExtraTurn+\nplay SampleCharacterExtraTurn+");
            // The upgraded card offers two.
            Assert.Equal(2, Host.Battle.Hand.Count(c => c.IsExile && c.IsEthereal));
        }

        [Fact]
        public void Heal_gives_level_and_count_the_first_time_and_level_only_after_that()
        {
            Run($"{Mana}\nhand SampleCharacterHeal+\nplay SampleCharacterHeal+\nhand SampleCharacterHeal\nplay SampleCharacterHeal\nend", "--hp 100 --enemy-attack 90");
            Assert.Equal((65, 5), (Se(Player, "SampleCharacterTurnGainSpiritSe").Level, Se(Player, "SampleCharacterTurnGainSpiritSe").Count));
            // 75 is 100 − 90 from the enemy plus 65, the effect's level; the count of 5 comes from
            // the upgraded first play alone.
            Assert.Equal(75, Player.Hp);
            Assert.Equal(5, Se(Player, "Spirit").Level);
        }

        [Fact]
        public void SampleCharacter353_and_355_heal_the_player_for_each_damage_event_the_owner_receives()
        {
            Run("apply SampleCharacter353 0\napply SampleCharacter355 player\nult SampleCharacterUltA\nend", "--hp 100 --enemy-attack 20");
            Assert.Equal(85, Player.Hp);
            Assert.Equal(4, Host.Battle.Logs.Count(l => l.StartsWith("Player heals 3")));
        }

        [Fact]
        public void C111_gives_block_and_shield_by_level_for_each_Defense_card_used()
        {
            Run($"{Mana}\napply SampleCharacterC111 player 3\nhand SampleCharacterBlockU\nplay SampleCharacterBlockU\nhand SampleCharacterAttackR\nplay SampleCharacterAttackR");
            // At level 3 the Defense card BlockU adds 3 block to its 10 and 3 shield; AttackR is
            // not a Defense card and adds nothing.
            Assert.Equal((13, 3), (Player.Block, Player.Shield));
        }

        [Fact]
        public void C151_turns_each_reaction_hit_into_TimeAuraSe_until_the_next_turn_start()
        {
            Run("apply SampleCharacterC151 player\nult SampleCharacterUltA\ndeck SampleCharacterC18\ndraw", "--enemies 2 --enemy-hp 300");
            // UltA's hits are not reaction hits; the 160 is C18's 80 on each of the two enemies.
            Assert.Equal(160, Se(Player, "TimeAuraSe").Level);
            Host.Execute("end");
            Assert.Null(Se(Player, "SampleCharacterC151"));
        }

        [Fact]
        public void Count_raises_reaction_damage_taken_by_the_player_positive_effects_and_goes_when_dying()
        {
            Run("apply SampleCharacterCount 0\napply Firepower player\napply Spirit player\nult SampleCharacterUltB 0\ndeck SampleCharacterC18\ndraw", "--enemies 2 --enemy-hp 150");
            // The player's two positive effects raise C18's 80 enough to kill enemy 0, which was
            // at 120 after UltB. Enemy 1 takes the plain 80, 150 → 70.
            Assert.Equal(new[] { 0, 70 }, Host.Battle.EnemyGroup.All.Select(e => e.Hp));
            // The effect leaves with its dying owner.
            Assert.Null(Se(Enemy(0), "SampleCharacterCount"));
        }

        [Fact]
        public void EnhanceSe_applies_and_does_nothing()
        {
            Run("apply SampleCharacterEnhanceSe player\nend");
            Assert.Equal(1, Se(Player, "SampleCharacterEnhanceSe").Level);
            // EnhanceSe has no image, which is why LoadTests exempts it.
            Assert.Null(LBoL.Core.Library.Images["SampleCharacterEnhanceSe"]);
        }
    }
}
