/*
 * Builds cached lists of horizontal slot positions for cards and bullets on first request, and
 * holds shared tween timings and scale limits. Both lists put the origin at index 0, then positive
 * offsets that grow, then negative offsets that shrink toward zero. Read as a ring, the indices
 * walk left to right with index 0 in the middle.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicEquipmentGlobalData
{
	private static List<Vector3> _cardPositionList = null;
	/// <summary>
	/// This is read only on the first call to GetCardPositionList, so changing it afterwards does
	/// not alter the cached list.
	/// </summary>
	private static int CardPositionCount = 40;//UI中心同时存在个数
	private static int CardPositionXValue = 230;//卡牌中心距离

	private static List<Vector3> _bulletPositionList = null;
	private static int BulletPositionCount = 5;
	private static int BulletPositionXValue = 230;//子弹中心距离

    public static float uiTweenScaleTime = 0.2f;//UI父类tween放缩动画时间
    public static float uiTweenPositionTime = 0.2f;//UI父类tween距离动画时间
    public static Vector3 ScaleMax = Vector3.one * 2;//UI最大缩放
    public static Vector3 ScaleMin = Vector3.one;//UI最小缩放

    public MusicEquipmentGlobalData()
	{
	}
    /// <summary>
    /// 获取当前UI中心序列长度
    /// </summary>
	public static List<Vector3> GetCardPositionList()
	{
		if (_cardPositionList == null)
		{
			_cardPositionList = new List<Vector3>();

			List<Vector3> tmpList = new List<Vector3>();

			// 偶数
			if(CardPositionCount % 2 == 0)
			{
				// An even count keeps one more positive slot than negative ones. For 40, this loop
				// adds 0 to 4600 in steps of 230 (21 entries), and the next loop adds -4370 back
				// to -230 (19 entries).
				for(int i = 0;i < CardPositionCount / 2 + 1;i++)
				{
					Vector3 tmp = new Vector3(i * CardPositionXValue,0,0);
					_cardPositionList.Add(tmp);
					
					tmpList.Add(tmp);
				}
				
				for(int i = CardPositionCount/2 + 1;i < CardPositionCount;i++)
				{
					Vector3 tmp = tmpList[CardPositionCount - i];

					_cardPositionList.Add(-tmp);
				}
			}
			// 奇数
			else
			{
				for(int i = 0;i < (CardPositionCount+1) / 2;i++)
				{
					Vector3 tmp = new Vector3(i * CardPositionXValue,0,0);
					_cardPositionList.Add(tmp);

					tmpList.Add(tmp);
				}
				
				for(int i = (CardPositionCount+1)/2;i < CardPositionCount;i++)
				{
					Vector3 tmp = tmpList[CardPositionCount - i];
					
					_cardPositionList.Add(-tmp);
				}
			}
		}

		return _cardPositionList;
	}
    /// <summary>
    /// 获取子弹位置中心序列
    /// </summary>
	public static List<Vector3> GetBulletPositionList()
	{
		if (_bulletPositionList == null)
		{
			_bulletPositionList = new List<Vector3>();
				
			List<Vector3> tmpList = new List<Vector3>();
				
			// 偶数
			if(BulletPositionCount % 2 == 0)
			{
				for(int i = 0;i < BulletPositionCount / 2 + 1;i++)
				{
					Vector3 tmp = new Vector3(i * BulletPositionXValue,0,0);
					_bulletPositionList.Add(tmp);
						
					tmpList.Add(tmp);
				}
					
				for(int i = BulletPositionCount/2 + 1;i < BulletPositionCount;i++)
				{
					Vector3 tmp = tmpList[BulletPositionCount - i];
						
					_bulletPositionList.Add(-tmp);
				}
			}
			// 奇数
			else
			{
				for(int i = 0;i < (BulletPositionCount+1) / 2;i++)
				{
					Vector3 tmp = new Vector3(i * BulletPositionXValue,0,0);
					_bulletPositionList.Add(tmp);
						
					tmpList.Add(tmp);
				}
					
				for(int i = (BulletPositionCount+1)/2;i < BulletPositionCount;i++)
				{
					// tmpList[count - i] walks back from the largest positive offset, so with 5
					// bullets the list is 0, 230, 460, -460, -230.
					Vector3 tmp = tmpList[BulletPositionCount - i];
						
					_bulletPositionList.Add(-tmp);
				}
			}
		}

		return _bulletPositionList;
	}
}
