/*
 * Shared gameplay counters in one instance, created on the first GetInstance call and reused
 * afterwards.
 */
using UnityEngine;

public class UICtlShareData
{
    private static UICtlShareData _sharedData = null;
    public int curSection;
    public int maxSection;
    public int curBullet;
    public int curBox;
    public int curPower;
    public int MaxPower;
    public float ModeSpeed = 1.0f;

    public static UICtlShareData GetInstance()
    {
        if (_sharedData == null)
        {
            _sharedData = new UICtlShareData();
        }
        return _sharedData;
    }

    public void Init()
    {
        curSection = 0;
        int level = MusicPlayerDataAssist.GetSectionLevel ();
        // The level becomes a string key, so level 9 reads row "9". A missing row throws
        // KeyNotFoundException, and a non-integer Section throws FormatException. curBox,
        // curPower, MaxPower and ModeSpeed keep their earlier values.
        maxSection = int.Parse(EnvUIAssistResource.UILevelSection[level.ToString()].Section);
		curBullet = 0;
    }
}
