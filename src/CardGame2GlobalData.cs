using System.Collections.Generic;
using UnityEngine;

public class CardGame2GlobalData
{
    /// <summary>
    /// Slot positions under the board's nodes for each board size 4 to 9. All sizes share one
    /// 3x3 grid, 220 apart around the centre, filled row by row from the top left; size n holds
    /// its first n cells, so a grown board keeps the old slots where they were.
    /// </summary>
    public static readonly Dictionary<int, List<Vector3>> PosListLevel = new Dictionary<int, List<Vector3>>
    {
        { 4, new List<Vector3> { new Vector3(-220, 220, 0), new Vector3(0, 220, 0), new Vector3(220, 220, 0), new Vector3(-220, 0, 0) } },
        { 5, new List<Vector3> { new Vector3(-220, 220, 0), new Vector3(0, 220, 0), new Vector3(220, 220, 0), new Vector3(-220, 0, 0), new Vector3(0, 0, 0) } },
        { 6, new List<Vector3> { new Vector3(-220, 220, 0), new Vector3(0, 220, 0), new Vector3(220, 220, 0), new Vector3(-220, 0, 0), new Vector3(0, 0, 0), new Vector3(220, 0, 0) } },
        { 7, new List<Vector3> { new Vector3(-220, 220, 0), new Vector3(0, 220, 0), new Vector3(220, 220, 0), new Vector3(-220, 0, 0), new Vector3(0, 0, 0), new Vector3(220, 0, 0), new Vector3(-220, -220, 0) } },
        { 8, new List<Vector3> { new Vector3(-220, 220, 0), new Vector3(0, 220, 0), new Vector3(220, 220, 0), new Vector3(-220, 0, 0), new Vector3(0, 0, 0), new Vector3(220, 0, 0), new Vector3(-220, -220, 0), new Vector3(0, -220, 0) } },
        { 9, new List<Vector3> { new Vector3(-220, 220, 0), new Vector3(0, 220, 0), new Vector3(220, 220, 0), new Vector3(-220, 0, 0), new Vector3(0, 0, 0), new Vector3(220, 0, 0), new Vector3(-220, -220, 0), new Vector3(0, -220, 0), new Vector3(220, -220, 0) } }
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
    /// Gold per second of a car, keyed by its level: 2^level, so a merge doubles the output.
    /// Empty slots (0) and gift boxes (99) give nothing.
    /// </summary>
    public static readonly Dictionary<int, ulong> OutPutDataLevel = new Dictionary<int, ulong>
    {
        { 0, 0 }, { 1, 2 }, { 2, 4 }, { 3, 8 }, { 4, 16 },
        { 5, 32 }, { 6, 64 }, { 7, 128 }, { 8, 256 }, { 9, 512 },
        { 10, 1024 }, { 11, 2048 }, { 12, 4096 }, { 13, 8192 }, { 14, 16384 },
        { 15, 32768 }, { 16, 65536 }, { 17, 131072 }, { 18, 262144 }, { 19, 524288 },
        { 20, 1048576 }, { 21, 2097152 }, { 22, 4194304 }, { 23, 8388608 }, { 24, 16777216 },
        { 25, 33554432 }, { 26, 67108864 }, { 27, 134217728 }, { 28, 268435456 }, { 29, 536870912 },
        { 30, 1073741824 }, { 31, 2147483648 }, { 32, 4294967296 }, { 33, 8589934592 }, { 34, 17179869184 },
        { 35, 34359738368 }, { 36, 68719476736 }, { 37, 137438953472 }, { 38, 274877906944 }, { 39, 549755813888 },
        { 40, 1099511627776 }, { 99, 0 }
    };

    /// <summary>
    /// Gold for a car dropped in the recycle bin, keyed by its level: 25 * 2^level, that is 25
    /// seconds of the car's output.
    /// </summary>
    public static readonly Dictionary<int, ulong> ReleaseRewardLevel = new Dictionary<int, ulong>
    {
        { 1, 50 }, { 2, 100 }, { 3, 200 }, { 4, 400 }, { 5, 800 },
        { 6, 1600 }, { 7, 3200 }, { 8, 6400 }, { 9, 12800 }, { 10, 25600 },
        { 11, 51200 }, { 12, 102400 }, { 13, 204800 }, { 14, 409600 }, { 15, 819200 },
        { 16, 1638400 }, { 17, 3276800 }, { 18, 6553600 }, { 19, 13107200 }, { 20, 26214400 },
        { 21, 52428800 }, { 22, 104857600 }, { 23, 209715200 }, { 24, 419430400 }, { 25, 838860800 },
        { 26, 1677721600 }, { 27, 3355443200 }, { 28, 6710886400 }, { 29, 13421772800 }, { 30, 26843545600 },
        { 31, 53687091200 }, { 32, 107374182400 }, { 33, 214748364800 }, { 34, 429496729600 }, { 35, 858993459200 },
        { 36, 1717986918400 }, { 37, 3435973836800 }, { 38, 6871947673600 }, { 39, 13743895347200 }, { 40, 27487790694400 }
    };
}
