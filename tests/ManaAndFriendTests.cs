/*
 * Runs friend cards and mana, money and deck effects through the host, checking HP, money, loyalty
 * and status effects after each step. A friend card is played once and then played again, either
 * plain or with active or ultimate. Its loyalty builds over end commands. A card's Id has no +, so
 * InHand finds an upgraded copy by its plain name.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Mana, money, the run's deck and friend cards.</summary>
    public class ManaAndFriendTests : HostTest
    {
        private const string Mana = "mana PPPPPPPPPPPPPPPPPPPP";

        /// <summary>
        /// Single also asserts that exactly one such card is in hand.
        /// </summary>
        private LBoL.Core.Cards.Card InHand(string id) => Host.Battle.Hand.Single(c => c.Id == id);

        [Fact]
        public void GainMana_gains_11_locks_3_and_leaves_deck_and_battle_after_its_seventh_use()
        {
            // WW pays for the card, so the 8 left is the 11 gained less the 3 locked; after its
            // first use the run's copy shows 6 uses left.
            Run("deck SampleCharacterGainMana\nmana WW\ndraw\nplay SampleCharacterGainMana");
            Assert.Equal(11 - 3, Host.Battle.BattleMana.Amount);
            Assert.Equal(6, Host.GameRun.BaseDeck.Single().DeckCounter);
            // Uses 2 to 7 each need fresh WW and a draw; after the seventh the card is gone from
            // the base deck and from every battle zone.
            for (var use = 2; use <= 7; use++)
            {
                Assert.Null(Host.Execute("mana WW"));
                Assert.Null(Host.Execute("draw"));
                Assert.Null(Host.Execute("play SampleCharacterGainMana"));
            }
            Assert.Empty(Host.GameRun.BaseDeck);
            Assert.Empty(Host.Battle.EnumerateAllCards());

            Run("hand SampleCharacterGainMana+\nmana W\nplay SampleCharacterGainMana+");
            Assert.Equal(1 + 11 - 2, Host.Battle.BattleMana.Amount);
        }

        [Fact]
        public void XCost_spends_all_mana_sacrificing_5_and_gaining_16_or_30_money_per_X()
        {
            Run("mana CWWR\nhand SampleCharacterXCost\nplay SampleCharacterXCost");
            // CWWR gives X = 3: 48 = 3 × 16 money, and 65 = 80 − 3 × 5 HP.
            Assert.Equal((65, 48, 0), (Player.Hp, Host.GameRun.Money, Host.Battle.BattleMana.Amount));

            Run("mana CP\nhand SampleCharacterXCost+\nplay SampleCharacterXCost+\nmana C\nhand SampleCharacterXCost+\nplay SampleCharacterXCost+");
            // Over both upgraded plays only 30 money and 5 HP change hands, one X in all.
            Assert.Equal((75, 30), (Player.Hp, Host.GameRun.Money));
            // Run returns the host, so the failing play's text is read straight off it; W alone
            // does not pay.
            Assert.StartsWith("error: mana W does not pay", Run("mana W\nhand SampleCharacterXCost").Execute("play SampleCharacterXCost"));
        }

        [Fact]
        public void SampleCharacter19_gains_loyalty_and_TempElectric_at_turn_end_and_spends_it_on_Graze_or_Invincible()
        {
            Run($"{Mana}\nhand SampleCharacter19+\nplay SampleCharacter19+\nplay SampleCharacter19+ active");
            // After the first play and the active use, loyalty is 1 and Graze is 4, too little
            // loyalty for the ultimate.
            Assert.Equal((1, 4), (InHand("SampleCharacter19").Loyalty, Se(Player, "Graze").Level));
            Assert.StartsWith("error:", Host.Execute("play SampleCharacter19+ ultimate"));
            Host.Execute("end");
            Host.Execute("end");
            Host.Execute("end");
            // Three turn ends take loyalty from 1 to 7, two per turn, while TempElectric builds to
            // 18.
            Assert.Equal((7, 18), (InHand("SampleCharacter19").Loyalty, Se(Player, "TempElectric").Level));
            Host.Execute("play SampleCharacter19+ ultimate");
            var invincible = Se(Player, "Invincible");
            // The ultimate spends 6 loyalty (7 → 1) for Invincible with duration 2, and
            // UltimateUsed is set.
            Assert.Equal((1, 0, 2), (InHand("SampleCharacter19").Loyalty, invincible.Level, invincible.Duration));
            Assert.True(InHand("SampleCharacter19").UltimateUsed);
        }

        [Fact]
        public void Jyoon_summons_for_money_and_HP_debuffs_each_enemy_and_its_ultimate_cuts_max_HP()
        {
            Run($"{Mana}\nhand SampleCharacterJyoon\nplay SampleCharacterJyoon\nplay SampleCharacterJyoon", "--hp 200 --enemies 2");
            // After the first play and the active use, HP is 193 and money 10. Each enemy gets
            // Vulnerable as a duration and SpiritNegative as a level.
            Assert.Equal((193, 10, 0), (Player.Hp, Host.GameRun.Money, InHand("SampleCharacterJyoon").Loyalty));
            Assert.All(Host.Battle.EnemyGroup.All, e => Assert.Equal("Vulnerable 0/2, SpiritNegative 4/0",
                string.Join(", ", e.StatusEffects.Select(se => $"{se.Id} {se.Level}/{se.Duration}"))));
            Assert.Equal(3, Se(Player, "Firepower").Level);

            Run($"{Mana}\nhand SampleCharacterJyoon+\nplay SampleCharacterJyoon+\nplay SampleCharacterJyoon+ ultimate", "--hp 200");
            // The upgraded ultimate costs 50 HP on top of the 4 already lost, and max HP stays at
            // 200.
            Assert.Equal((200 - 4 - 50, 200, 15), (Player.Hp, Player.MaxHp, Host.GameRun.Money));
            // By the plain ultimate 35 HP are gone. The ultimate takes 50 more and cuts max HP
            // from 200 to 180, and each enemy then carries NextTurnLoseGame.
            Run($"{Mana}\nhand SampleCharacterJyoon\nplay SampleCharacterJyoon\nend\nend\nend\nend\nplay SampleCharacterJyoon ultimate", "--hp 200 --enemies 2");
            Assert.Equal((200 - 35 - 50, 180, 50, 0), (Player.Hp, Player.MaxHp, Host.GameRun.Money, InHand("SampleCharacterJyoon").Loyalty));
            Assert.All(Host.Battle.EnemyGroup.All, e => Assert.NotNull(Se(e, "NextTurnLoseGame")));
        }

        [Fact]
        public void Jyoon_ultimate_kills_the_player_at_20_max_HP_or_less()
        {
            Run($"{Mana}\nhand SampleCharacterHeal\nplay SampleCharacterHeal\nhand SampleCharacterBlockAndBarrier\nplay SampleCharacterBlockAndBarrier\nhand SampleCharacterJyoon\nplay SampleCharacterJyoon\nend\nend\nend\nend\nplay SampleCharacterJyoon ultimate", "--hp 20");
            // SampleCharacter315, from BlockAndBarrier, cancels the death in the log, yet the very
            // next line is the player dying.
            Assert.Contains("Player's death is cancelled by SampleCharacter315 2/0 count 0\nPlayer dies", Logs);
            Assert.False(Player.IsAlive);
        }

        [Fact]
        public void Shion_pays_money_for_shield_debuffs_each_enemy_and_its_ultimate_gives_power_and_Invincible()
        {
            Run($"{Mana}\nhand SampleCharacterShion\nplay SampleCharacterShion", "--enemies 2");
            // Money may go below zero: the first play leaves −15, and each of the two turn ends
            // takes 15 more, down to −45.
            Assert.Equal((-15, 5), (Host.GameRun.Money, Player.Shield));
            Host.Execute("end");
            Host.Execute("end");
            Assert.Equal((-45, 3), (Host.GameRun.Money, InHand("SampleCharacterShion").Loyalty));
            Host.Execute("play SampleCharacterShion");
            Assert.All(Host.Battle.EnemyGroup.All, e => Assert.Equal("Weak 0/2, TempFirepowerNegative 4/0",
                string.Join(", ", e.StatusEffects.Select(se => $"{se.Id} {se.Level}/{se.Duration}"))));
            // The active use costs all 3 loyalty and gives Spirit 3.
            Assert.Equal((3, 0), (Se(Player, "Spirit").Level, InHand("SampleCharacterShion").Loyalty));

            Run($"{Mana}\nhand SampleCharacterShion+\nplay SampleCharacterShion+\nend\nend\nend\nplay SampleCharacterShion+ ultimate");
            var invincible = Se(Player, "Invincible");
            Assert.Equal((-90, 200, 10, 49), (Host.GameRun.Money, Host.GameRun.Power, invincible.Level, invincible.Duration));
        }
    }
}
