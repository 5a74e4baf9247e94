using System.Collections.Generic;
using UnityEngine;

public class CardGame2GlobalData
{
    /// <summary>
    /// Slot positions under the board's nodes for each board size 4 to 9. All sizes share one
    /// 3x3 grid, 220 apart above the recycle bin, filled row by row from the top left; size n holds
    /// its first n cells, so a grown board keeps the old slots where they were.
    /// </summary>
    public static readonly Dictionary<int, List<Vector3>> PosListLevel = new Dictionary<int, List<Vector3>>
    {
        { 4, new List<Vector3> { new Vector3(-220, 620, 0), new Vector3(0, 620, 0), new Vector3(220, 620, 0), new Vector3(-220, 400, 0) } },
        { 5, new List<Vector3> { new Vector3(-220, 620, 0), new Vector3(0, 620, 0), new Vector3(220, 620, 0), new Vector3(-220, 400, 0), new Vector3(0, 400, 0) } },
        { 6, new List<Vector3> { new Vector3(-220, 620, 0), new Vector3(0, 620, 0), new Vector3(220, 620, 0), new Vector3(-220, 400, 0), new Vector3(0, 400, 0), new Vector3(220, 400, 0) } },
        { 7, new List<Vector3> { new Vector3(-220, 620, 0), new Vector3(0, 620, 0), new Vector3(220, 620, 0), new Vector3(-220, 400, 0), new Vector3(0, 400, 0), new Vector3(220, 400, 0), new Vector3(-220, 180, 0) } },
        { 8, new List<Vector3> { new Vector3(-220, 620, 0), new Vector3(0, 620, 0), new Vector3(220, 620, 0), new Vector3(-220, 400, 0), new Vector3(0, 400, 0), new Vector3(220, 400, 0), new Vector3(-220, 180, 0), new Vector3(0, 180, 0) } },
        { 9, new List<Vector3> { new Vector3(-220, 620, 0), new Vector3(0, 620, 0), new Vector3(220, 620, 0), new Vector3(-220, 400, 0), new Vector3(0, 400, 0), new Vector3(220, 400, 0), new Vector3(-220, 180, 0), new Vector3(0, 180, 0), new Vector3(220, 180, 0) } }
    };

    /// <summary>
    /// Car level a gift box opens into, keyed by the highest car reached (2 to 40): four levels
    /// below it, like the highest card the shop sells for gold, and never below 1.
    /// </summary>
    public static readonly Dictionary<int, int> UnLockLevelDic = new Dictionary<int, int>
    {
        { 2, 1 }, { 3, 1 }, { 4, 1 }, { 5, 1 }, { 6, 2 },
        { 7, 3 }, { 8, 4 }, { 9, 5 }, { 10, 6 }, { 11, 7 },
        { 12, 8 }, { 13, 9 }, { 14, 10 }, { 15, 11 }, { 16, 12 },
        { 17, 13 }, { 18, 14 }, { 19, 15 }, { 20, 16 }, { 21, 17 },
        { 22, 18 }, { 23, 19 }, { 24, 20 }, { 25, 21 }, { 26, 22 },
        { 27, 23 }, { 28, 24 }, { 29, 25 }, { 30, 26 }, { 31, 27 },
        { 32, 28 }, { 33, 29 }, { 34, 30 }, { 35, 31 }, { 36, 32 },
        { 37, 33 }, { 38, 34 }, { 39, 35 }, { 40, 36 }
    };

    /// <summary>
    /// Gold per second of a car, keyed by its level: a fiftieth of the card's first shop price.
    /// Empty slots (0) and gift boxes (99) give nothing.
    /// </summary>
    public static readonly Dictionary<int, ulong> OutPutDataLevel = new Dictionary<int, ulong>
    {
        { 0, 0 }, { 1, 2 }, { 2, 3 }, { 3, 5 }, { 4, 9 },
        { 5, 16 }, { 6, 26 }, { 7, 44 }, { 8, 76 }, { 9, 126 },
        { 10, 220 }, { 11, 360 }, { 12, 600 }, { 13, 1020 }, { 14, 1700 },
        { 15, 2800 }, { 16, 4800 }, { 17, 8000 }, { 18, 13600 }, { 19, 22000 },
        { 20, 38000 }, { 21, 64000 }, { 22, 108000 }, { 23, 182000 }, { 24, 300000 },
        { 25, 520000 }, { 26, 860000 }, { 27, 1440000 }, { 28, 2400000 }, { 29, 4000000 },
        { 30, 6800000 }, { 31, 11400000 }, { 32, 19400000 }, { 33, 32000000 }, { 34, 54000000 },
        { 35, 92000000 }, { 36, 154000000 }, { 37, 260000000 }, { 38, 440000000 }, { 39, 720000000 },
        { 40, 1220000000 }, { 99, 0 }
    };

    /// <summary>
    /// Gold for a car dropped in the recycle bin, keyed by its level: half the card's first shop
    /// price, so a sold car always returns less than it cost.
    /// </summary>
    public static readonly Dictionary<int, ulong> ReleaseRewardLevel = new Dictionary<int, ulong>
    {
        { 1, 50 }, { 2, 85 }, { 3, 140 }, { 4, 235 }, { 5, 400 },
        { 6, 650 }, { 7, 1100 }, { 8, 1900 }, { 9, 3150 }, { 10, 5500 },
        { 11, 9000 }, { 12, 15000 }, { 13, 25500 }, { 14, 42500 }, { 15, 70000 },
        { 16, 120000 }, { 17, 200000 }, { 18, 340000 }, { 19, 550000 }, { 20, 950000 },
        { 21, 1600000 }, { 22, 2700000 }, { 23, 4550000 }, { 24, 7500000 }, { 25, 13000000 },
        { 26, 21500000 }, { 27, 36000000 }, { 28, 60000000 }, { 29, 100000000 }, { 30, 170000000 },
        { 31, 285000000 }, { 32, 485000000 }, { 33, 800000000 }, { 34, 1350000000 }, { 35, 2300000000 },
        { 36, 3850000000 }, { 37, 6500000000 }, { 38, 11000000000 }, { 39, 18000000000 }, { 40, 30500000000 }
    };
}
