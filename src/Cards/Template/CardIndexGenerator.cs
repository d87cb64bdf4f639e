using System.Collections.Generic;
using LBoL.ConfigData;

namespace SampleCharacterMod.Cards.Template
{
    /// <summary>
    /// Hands every card of the mod its own Index, counting up from a base that leaves room for the
    /// game's cards.
    /// </summary>
    public static class CardIndexGenerator
    {
        private const int BaseIndex = 12000;

        private static readonly HashSet<int> IndexSet = new HashSet<int>();

        // Called once before registering, so a new load starts from the base again.
        public static void PromiseClearIndexSet()
        {
            IndexSet.Clear();
        }

        public static int GetUniqueIndex(CardConfig config)
        {
            var index = BaseIndex;
            while (!IndexSet.Add(index))
            {
                index++;
            }
            return index;
        }
    }
}
