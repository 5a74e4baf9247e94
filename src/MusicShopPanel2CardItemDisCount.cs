/*
 * Shows the card row's discount badge: CreateIt caches the "Txt" child once, and ShowIt writes the
 * value with a percent sign, so 20 is shown as "20%".
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MusicShopPanel2
{
    //每个格子的折扣显示
    private partial class ScrollViewCardItem
    {
        private class CardItemDisCount : MonoBehaviour
        {
            private Text _disCount;

            public void CreateIt()
            {
                _disCount = transform.Find("Txt").GetComponent<Text>();
            }

            public void ShowIt(int disCount)
            {
                _disCount.text = disCount+"%";
            }
        }
    }
}
