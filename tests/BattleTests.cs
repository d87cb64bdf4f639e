/*
 * Drives one battle per Run through the host's text commands and then checks HP, block, shield and
 * status effects. The enemies start at 100 HP unless --enemy-hp says otherwise, and every asserted
 * HP is counted down from that. A play command names the card, with + for the upgraded copy, and
 * may add an enemy index as its target. Tests whose cards pick at random pin --seed, so the
 * battle's random source gives the same pick each time.
 */
using System.Linq;
using LBoL.Core;
using Xunit;

namespace Tests
{
    /// <summary>Attacks, defense, buffs and ultimate skills.</summary>
    public class BattleTests : HostTest
    {
        /// <summary>
        /// Twenty P points, enough for every card these tests play in one turn.
        /// </summary>
        private const string Mana = "mana PPPPPPPPPPPPPPPPPPPP";

        [Fact]
        public void Attack_R_and_upgraded_W_deal_10_and_14_to_their_target()
        {
            // AttackW+ goes to enemy 0 and AttackR to enemy 1, so 86 is 100 − 14 and 90 is 100 −
            // 10.
            Run($"{Mana}\nhand SampleCharacterAttackR\nhand SampleCharacterAttackW+\nplay SampleCharacterAttackR 1\nplay SampleCharacterAttackW+ 0", "--enemies 2");
            Assert.Equal(86, Enemy(0).Hp);
            Assert.Equal(90, Enemy(1).Hp);
        }

        [Fact]
        public void BlockU_gives_10_block_and_13_upgraded()
        {
            // The block from both plays adds up within the turn: 10 + 13 = 23.
            Run($"{Mana}\nhand SampleCharacterBlockU\nplay SampleCharacterBlockU\nhand SampleCharacterBlockU+\nplay SampleCharacterBlockU+");
            Assert.Equal(23, Player.Block);
        }

        [Fact]
        public void AoeAttack_hits_every_enemy_for_16()
        {
            Run($"{Mana}\nhand SampleCharacterAoeAttack\nplay SampleCharacterAoeAttack", "--enemies 2");
            Assert.All(Host.Battle.EnemyGroup.All, e => Assert.Equal(84, e.Hp));
        }

        [Fact]
        public void AccurateAttack_hits_the_target_for_16_and_each_other_enemy_for_half()
        {
            // Enemy 1 is the target and takes 16, leaving 84; enemies 0 and 2 take half of that,
            // 8, and stay at 92.
            Run($"{Mana}\nhand SampleCharacterAccurateAttack\nplay SampleCharacterAccurateAttack 1", "--enemies 3");
            Assert.Equal(new[] { 92, 84, 92 }, Host.Battle.EnemyGroup.All.Select(e => e.Hp));
        }

        [Fact]
        public void MultiAttack_hits_3_times_for_6_and_upgraded_4_times_for_7()
        {
            // 3 × 6 = 18 takes enemy 0 to 82, and the upgraded 4 × 7 = 28 takes enemy 1 to 72.
            Run($"{Mana}\nhand SampleCharacterMultiAttack\nplay SampleCharacterMultiAttack 0\nhand SampleCharacterMultiAttack+\nplay SampleCharacterMultiAttack+ 1", "--enemies 2");
            Assert.Equal(82, Enemy(0).Hp);
            Assert.Equal(72, Enemy(1).Hp);
        }

        [Fact]
        public void C5_hits_the_other_enemies_for_42_once_it_killed_a_non_Servant()
        {
            // At 50 HP the Servant target survives C5's hit (50 − 14 = 36), so nothing spreads to
            // the others.
            Run($"{Mana}\napply Servant 0\nhand SampleCharacterC5\nplay SampleCharacterC5 0", "--enemies 3 --enemy-hp 50");
            Assert.Equal(new[] { 36, 50, 50 }, Host.Battle.EnemyGroup.All.Select(e => e.Hp));

            // At 14 HP the Servant dies but sets off nothing. The second C5 then kills enemy 1, a
            // non-Servant, and its 42 kills enemy 2.
            Run($"{Mana}\napply Servant 0\nhand SampleCharacterC5\nplay SampleCharacterC5 0", "--enemies 3 --enemy-hp 14");
            Assert.Equal(new[] { 0, 14, 14 }, Host.Battle.EnemyGroup.All.Select(e => e.Hp));
            // These calls skip Run's null check; the assert that follows shows their effect
            // instead.
            Host.Execute("hand SampleCharacterC5");
            Host.Execute("play SampleCharacterC5 1");
            Assert.Equal(new[] { 0, 0, 0 }, Host.Battle.EnemyGroup.All.Select(e => e.Hp));
        }

        [Fact]
        public void C7_hits_every_enemy_and_blocks_once_per_colour_spent_and_for_philosophy()
        {
            // Five colours give 30 damage to each enemy and 30 block, 6 per colour.
            Run("mana WUBRG\nhand SampleCharacterC7\nplay SampleCharacterC7", "--enemies 2");
            Assert.All(Host.Battle.EnemyGroup.All, e => Assert.Equal(70, e.Hp));
            Assert.Equal(30, Player.Block);

            // WWWWP spends only one colour plus philosophy, so the upgraded card hits and blocks
            // fewer times, for 18 each.
            Run("mana WWWWP\nhand SampleCharacterC7+\nplay SampleCharacterC7+");
            Assert.Equal(82, Enemy(0).Hp);
            Assert.Equal(18, Player.Block);
        }

        [Fact]
        public void C9_blocks_4_plus_2_to_the_GrowCount_plus_1()
        {
            Run($"{Mana}\nhand SampleCharacterC9\nplay SampleCharacterC9\nhand SampleCharacterC9+\nplay SampleCharacterC9+");
            Assert.Equal(6 + 10, Player.Block);
        }

        [Fact]
        public void TenshiConsider_gives_one_of_Graze_block_or_shield_from_the_battle_random_source()
        {
            // Seed 1 picks Graze at level 2, with no block or shield.
            Run($"{Mana}\nhand TenshiConsider\nplay TenshiConsider", "--seed 1");
            Assert.Equal((0, 0, 2), (Player.Block, Player.Shield, Se(Player, "Graze")?.Level));
            // Range(2, 12) runs seeds 2 to 13; whatever is picked, exactly one of the three
            // upgraded outcomes must show.
            foreach (var seed in Enumerable.Range(2, 12))
            {
                Run($"{Mana}\nhand TenshiConsider+\nplay TenshiConsider+", $"--seed {seed}");
                // The null-conditional Level keeps a missing Graze from throwing; it just compares
                // false.
                var outcomes = new[] { Se(Player, "Graze")?.Level == 3, Player.Block == 29, Player.Shield == 29 };
                Assert.Equal(1, outcomes.Count(o => o));
            }
        }

        [Fact]
        public void C12_gives_the_selected_enemy_one_of_Poison_Drowning_or_LockedOn()
        {
            Run($"{Mana}\nhand SampleCharacterC12\nplay SampleCharacterC12 1", "--enemies 2 --seed 1");
            Assert.Equal("Poison 14", string.Join(",", Enemy(1).StatusEffects.Select(se => $"{se.Id} {se.Level}")));
            foreach (var seed in Enumerable.Range(2, 12))
            {
                // This play names no index, and enemy 0 receives the effect; Assert.Single demands
                // exactly one effect there.
                Run($"{Mana}\nhand SampleCharacterC12+\nplay SampleCharacterC12+", $"--seed {seed}");
                var effect = Assert.Single(Enemy(0).StatusEffects);
                Assert.Contains($"{effect.Id} {effect.Level}", new[] { "Poison 18", "Drowning 15", "LockedOn 21" });
            }
        }

        [Fact]
        public void Buffs_give_the_player_4_and_each_enemy_7_Firepower_and_Spirit()
        {
            Run($"{Mana}\nhand SampleCharacterBuffs\nplay SampleCharacterBuffs", "--enemies 2");
            // Se gives null for a missing id, so a missing effect fails here with a null reference
            // rather than a plain mismatch.
            Assert.Equal(new[] { 4, 4, 4 }, new[] { "Firepower", "Grace", "Spirit" }.Select(id => Se(Player, id).Level));
            Assert.All(Host.Battle.EnemyGroup.All, e => Assert.Equal(new[] { 7, 7 }, new[] { "Firepower", "Spirit" }.Select(id => Se(e, id).Level)));
        }

        [Fact]
        public void Graze_gives_Invincible_2_for_2_upgraded()
        {
            Run($"{Mana}\nhand SampleCharacterGraze+\nplay SampleCharacterGraze+");
            Assert.Equal((2, 2), (Se(Player, "Invincible").Level, Se(Player, "Invincible").Duration));
        }

        [Fact]
        public void Graze2_debuffs_the_player_2_for_2_and_gives_7_Firepower()
        {
            Run($"{Mana}\nhand SampleCharacterGraze2\nplay SampleCharacterGraze2");
            // The joined string also fixes the order in which the four effects are applied;
            // Firepower shows a duration of 0.
            Assert.Equal("Vulnerable 2/2, SpiritNegative 2/2, Fragil 2/2, Firepower 7/0",
                string.Join(", ", Player.StatusEffects.Select(se => $"{se.Id} {se.Level}/{se.Duration}")));
        }

        [Fact]
        public void C14_puts_its_four_effects_on_the_player()
        {
            Run($"{Mana}\nhand SampleCharacterC14\nplay SampleCharacterC14");
            Assert.Equal("FirepowerNegative 2/0, Spirit 7/0, Weak 2/2, TempFirepowerNegative 2/0",
                string.Join(", ", Player.StatusEffects.Select(se => $"{se.Id} {se.Level}/{se.Duration}")));
        }

        [Fact]
        public void SampleCharacter3_grows_the_blue_point_by_3_and_logs_the_stages()
        {
            Run($"{Mana}\nhand SampleCharacter3\nplay SampleCharacter3");
            // The stages are read from the console output, which HostTest captures.
            Assert.Equal(3, Host.Battle.Stats.BluePoint);
            Assert.Contains("tenshi_log stages: 1", Output.ToString());
            Assert.Contains("tenshi_log stage index: 0", Output.ToString());
        }

        [Fact]
        public void TenshiConsider7_applies_six_effects_of_its_list_on_the_player()
        {
            Run($"{Mana}\nhand TenshiConsider7\nplay TenshiConsider7", "--seed 3");
            // Counting log lines and summing levels, rather than counting effects, still holds if
            // two picks land on the same effect and stack into one.
            Assert.Equal(6, Host.Battle.Logs.Count(l => l.StartsWith("Player gets")));
            Assert.Equal(6, Player.StatusEffects.Sum(se => se.Level));
        }

        [Fact]
        public void UltA_hits_every_living_enemy_four_times_for_8()
        {
            // At 20 HP each enemy dies on the third hit (20 → 12 → 4 → 0). The log therefore has 2
            // × 3 = 6 hits of 8, and the fourth hit finds no living enemy.
            Run("ult SampleCharacterUltA", "--enemies 2 --enemy-hp 20");
            Assert.Equal(new[] { 0, 0 }, Host.Battle.EnemyGroup.All.Select(e => e.Hp));
            Assert.Equal(6, Host.Battle.Logs.Count(l => l.Contains("deals 8")));
        }

        [Fact]
        public void UltB_removes_the_target_positive_effects_then_deals_30()
        {
            // apply takes an id, a target and an optional level. UltB on enemy 1 strips Firepower
            // 3 and SampleCharacterC111 2, keeps the debuff Weak, then deals 30 (100 → 70).
            Run("apply Firepower 1 3\napply SampleCharacterC111 1 2\napply Weak 1\nult SampleCharacterUltB 1", "--enemies 2");
            Assert.Equal("Weak", string.Join(",", Enemy(1).StatusEffects.Select(se => se.Id)));
            Assert.Equal(70, Enemy(1).Hp);
        }

        [Fact]
        public void A_wrong_name_enemy_or_mana_gives_one_error_line_and_changes_nothing()
        {
            // Each failing command goes through Execute so its error text can be read, because Run
            // would fail the test on it.
            Run("mana R\nhand SampleCharacterAttackR");
            Assert.StartsWith("error: mana R does not pay", Host.Execute("play SampleCharacterAttackR"));
            // There is no enemy 3 in this battle.
            Assert.StartsWith("error:", Host.Execute("play SampleCharacterAttackR 3"));
            Assert.StartsWith("error:", Host.Execute("hand Nothing"));
            Assert.StartsWith("error:", Host.Execute("apply Nothing player"));
            Assert.StartsWith("error:", Host.Execute("ult Nothing"));
            Assert.StartsWith("error:", Host.Execute("mana X"));
            // After all six errors, the hand, the mana and the enemy's HP are exactly as Run left
            // them.
            Assert.Equal("SampleCharacterAttackR", Assert.Single(Host.Battle.Hand).ToString());
            Assert.Equal("R", Host.Battle.BattleMana.ToString());
            Assert.Equal(100, Enemy(0).Hp);
        }
    }
}
