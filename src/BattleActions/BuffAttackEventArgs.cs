/*
 * Event arguments that hold a card and an integer amount; the debug string is "BuffAttack: "
 * followed by that amount.
 */
using LBoL.Core;
using LBoL.Core.Cards;

namespace SampleCharacterMod.BattleActions
{
    public class BuffAttackEventArgs : GameEventArgs
    {
        protected override string GetBaseDebugString()
        {
            return "BuffAttack: " + Amount;
        }
        
        public Card Card { get; internal set; }
        
        public int Amount { get; internal set; }
    }
}
