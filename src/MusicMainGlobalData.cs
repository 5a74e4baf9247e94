/*
 * Holds fixed per-level lookup tables, each keyed by the integers 1 through 40, as static readonly
 * dictionaries that are built once when the class is first used. No code here reads or links the
 * tables, so callers must keep the key range consistent across them. Indexing a key outside 1 to
 * 40 throws KeyNotFoundException, while TryGetValue reports a miss. The readonly modifier only
 * fixes the dictionary references, so entries and the inner lists can still be changed at run time
 * by any caller.
 */
using System.Collections.Generic;

public class MusicMainGlobalData
{
    /// <summary>
    /// Each value is exactly twice its key, so key 7 maps to 14 and key 40 maps to 80. A level
    /// added past 40 would need its own entry here.
    /// </summary>
    public static readonly Dictionary<int, ulong> ExpScore = new Dictionary<int, ulong>
    {
        { 1, 2 }, { 2, 4 }, { 3, 6 }, { 4, 8 }, { 5, 10 },
        { 6, 12 }, { 7, 14 }, { 8, 16 }, { 9, 18 }, { 10, 20 },
        { 11, 22 }, { 12, 24 }, { 13, 26 }, { 14, 28 }, { 15, 30 },
        { 16, 32 }, { 17, 34 }, { 18, 36 }, { 19, 38 }, { 20, 40 },
        { 21, 42 }, { 22, 44 }, { 23, 46 }, { 24, 48 }, { 25, 50 },
        { 26, 52 }, { 27, 54 }, { 28, 56 }, { 29, 58 }, { 30, 60 },
        { 31, 62 }, { 32, 64 }, { 33, 66 }, { 34, 68 }, { 35, 70 },
        { 36, 72 }, { 37, 74 }, { 38, 76 }, { 39, 78 }, { 40, 80 }
    };

    /// <summary>
    /// Each list holds an inclusive lower and upper bound, at indexes 0 and 1. The ranges are
    /// contiguous and do not overlap, because each lower bound is the previous upper bound plus
    /// one. For example, 63 falls in key 2 and 64 falls in key 3. Together they cover 0 to 18946,
    /// so a larger value falls in no entry. Editing one bound without shifting its neighbour leaves
    /// a gap or an overlap.
    /// </summary>
    public static readonly Dictionary<int, List<ulong>> ExpRange = new Dictionary<int, List<ulong>>
    {
        { 1, new List<ulong> { 0, 16 } },
        { 2, new List<ulong> { 17, 63 } },
        { 3, new List<ulong> { 64, 115 } },
        { 4, new List<ulong> { 116, 172 } },
        { 5, new List<ulong> { 173, 235 } },
        { 6, new List<ulong> { 236, 304 } },
        { 7, new List<ulong> { 305, 380 } },
        { 8, new List<ulong> { 381, 464 } },
        { 9, new List<ulong> { 465, 556 } },
        { 10, new List<ulong> { 557, 657 } },
        { 11, new List<ulong> { 658, 768 } },
        { 12, new List<ulong> { 769, 890 } },
        { 13, new List<ulong> { 891, 1025 } },
        { 14, new List<ulong> { 1026, 1173 } },
        { 15, new List<ulong> { 1174, 1336 } },
        { 16, new List<ulong> { 1337, 1515 } },
        { 17, new List<ulong> { 1516, 1712 } },
        { 18, new List<ulong> { 1713, 1929 } },
        { 19, new List<ulong> { 1930, 2167 } },
        { 20, new List<ulong> { 2168, 2429 } },
        { 21, new List<ulong> { 2430, 2717 } },
        { 22, new List<ulong> { 2718, 3034 } },
        { 23, new List<ulong> { 3035, 3383 } },
        { 24, new List<ulong> { 3384, 3767 } },
        { 25, new List<ulong> { 3768, 4189 } },
        { 26, new List<ulong> { 4190, 4653 } },
        { 27, new List<ulong> { 4654, 5164 } },
        { 28, new List<ulong> { 5165, 5726 } },
        { 29, new List<ulong> { 5727, 6344 } },
        { 30, new List<ulong> { 6345, 7024 } },
        { 31, new List<ulong> { 7025, 7772 } },
        { 32, new List<ulong> { 7773, 8595 } },
        { 33, new List<ulong> { 8596, 9500 } },
        { 34, new List<ulong> { 9501, 10496 } },
        { 35, new List<ulong> { 10497, 11591 } },
        { 36, new List<ulong> { 11592, 12796 } },
        { 37, new List<ulong> { 12797, 14121 } },
        { 38, new List<ulong> { 14122, 15579 } },
        { 39, new List<ulong> { 15580, 17182 } },
        { 40, new List<ulong> { 17183, 18946 } }
    };

    /// <summary>
    /// Keys 1 to 5 all map to 1, and from key 6 the value rises by one per key. Keys 10 and 11, 20
    /// and 21, and 30 and 31 repeat the same value, so key 40 ends at 33 instead of 35.
    /// </summary>
    public static readonly Dictionary<int, int> AddCard = new Dictionary<int, int>
    {
        { 1, 1 }, { 2, 1 }, { 3, 1 }, { 4, 1 }, { 5, 1 },
        { 6, 2 }, { 7, 3 }, { 8, 4 }, { 9, 5 }, { 10, 6 },
        { 11, 6 }, { 12, 7 }, { 13, 8 }, { 14, 9 }, { 15, 10 },
        { 16, 11 }, { 17, 12 }, { 18, 13 }, { 19, 14 }, { 20, 15 },
        { 21, 15 }, { 22, 16 }, { 23, 17 }, { 24, 18 }, { 25, 19 },
        { 26, 20 }, { 27, 21 }, { 28, 22 }, { 29, 23 }, { 30, 24 },
        { 31, 24 }, { 32, 25 }, { 33, 26 }, { 34, 27 }, { 35, 28 },
        { 36, 29 }, { 37, 30 }, { 38, 31 }, { 39, 32 }, { 40, 33 }
    };

    /// <summary>
    /// Most values equal the key plus one, for example key 10 maps to 11. Key 1 is the exception
    /// and maps to 1, so the step from key 1 to key 2 is two.
    /// </summary>
    public static readonly Dictionary<int, ulong> FirstRewardDiamond = new Dictionary<int, ulong>
    {
        { 1, 1 }, { 2, 3 }, { 3, 4 }, { 4, 5 }, { 5, 6 },
        { 6, 7 }, { 7, 8 }, { 8, 9 }, { 9, 10 }, { 10, 11 },
        { 11, 12 }, { 12, 13 }, { 13, 14 }, { 14, 15 }, { 15, 16 },
        { 16, 17 }, { 17, 18 }, { 18, 19 }, { 19, 20 }, { 20, 21 },
        { 21, 22 }, { 22, 23 }, { 23, 24 }, { 24, 25 }, { 25, 26 },
        { 26, 27 }, { 27, 28 }, { 28, 29 }, { 29, 30 }, { 30, 31 },
        { 31, 32 }, { 32, 33 }, { 33, 34 }, { 34, 35 }, { 35, 36 },
        { 36, 37 }, { 37, 38 }, { 38, 39 }, { 39, 40 }, { 40, 41 }
    };

    /// <summary>
    /// Every value is a two-element list. Key 1 holds 0 and 0, and keys 2 to 6 hold 0 and 1. From
    /// key 7 on, the first element equals the key and the second is 0.
    /// </summary>
    public static readonly Dictionary<int, List<ulong>> ExpReward = new Dictionary<int, List<ulong>>
    {
        { 1, new List<ulong> { 0, 0 } },
        { 2, new List<ulong> { 0, 1 } },
        { 3, new List<ulong> { 0, 1 } },
        { 4, new List<ulong> { 0, 1 } },
        { 5, new List<ulong> { 0, 1 } },
        { 6, new List<ulong> { 0, 1 } },
        { 7, new List<ulong> { 7, 0 } },
        { 8, new List<ulong> { 8, 0 } },
        { 9, new List<ulong> { 9, 0 } },
        { 10, new List<ulong> { 10, 0 } },
        { 11, new List<ulong> { 11, 0 } },
        { 12, new List<ulong> { 12, 0 } },
        { 13, new List<ulong> { 13, 0 } },
        { 14, new List<ulong> { 14, 0 } },
        { 15, new List<ulong> { 15, 0 } },
        { 16, new List<ulong> { 16, 0 } },
        { 17, new List<ulong> { 17, 0 } },
        { 18, new List<ulong> { 18, 0 } },
        { 19, new List<ulong> { 19, 0 } },
        { 20, new List<ulong> { 20, 0 } },
        { 21, new List<ulong> { 21, 0 } },
        { 22, new List<ulong> { 22, 0 } },
        { 23, new List<ulong> { 23, 0 } },
        { 24, new List<ulong> { 24, 0 } },
        { 25, new List<ulong> { 25, 0 } },
        { 26, new List<ulong> { 26, 0 } },
        { 27, new List<ulong> { 27, 0 } },
        { 28, new List<ulong> { 28, 0 } },
        { 29, new List<ulong> { 29, 0 } },
        { 30, new List<ulong> { 30, 0 } },
        { 31, new List<ulong> { 31, 0 } },
        { 32, new List<ulong> { 32, 0 } },
        { 33, new List<ulong> { 33, 0 } },
        { 34, new List<ulong> { 34, 0 } },
        { 35, new List<ulong> { 35, 0 } },
        { 36, new List<ulong> { 36, 0 } },
        { 37, new List<ulong> { 37, 0 } },
        { 38, new List<ulong> { 38, 0 } },
        { 39, new List<ulong> { 39, 0 } },
        { 40, new List<ulong> { 40, 0 } }
    };
}
