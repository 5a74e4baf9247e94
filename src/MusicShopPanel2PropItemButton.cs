/*
 * Draws the buy button inside a prop row: state 0 shows the unlock group, 1 the lock group, and 2
 * the gold price in short form. The gold icon is tinted by whether the player can pay. CreateIt
 * must run before ShowIt: it attaches the UIButton, finds the children and gives the gold icon its
 * own material, which OnDestroy frees. Clicks go through onBtnItemClick to the prop row, which
 * adds its index, state and price.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class MusicShopPanel2
{
    //每个格子的按钮
    private partial class ScrollViewPropItem
    {
        private class PropItemButton : MonoBehaviour
        {
            private UIButton _btnClick;

            private Transform _lock;

            private Transform _unlock;

            private Transform _gold;

            private Text _goldTxt;

            private Image _imgGold;

            public void CreateIt()
            {
                _btnClick = gameObject.AddComponent<UIButton>();

                _btnClick.OnBindEventClick(OnButtonClick);

                _lock = transform.Find("Lock");

                _unlock = transform.Find("Unlock");

                _gold = transform.Find("Gold");

                _goldTxt = _gold.Find("Txt").GetComponent<Text>();

                _imgGold = _gold.Find("Image").GetComponent<Image>();

                // Own material per row, so tinting one gold icon leaves the other rows alone.
                _imgGold.material = new Material(Shader.Find("Custom/UIColor"));
            }

            // The button's own material goes with it.
            private void OnDestroy()
            {
                Destroy(_imgGold.material);
            }

            /// <summary>
            /// States 0–2 each show exactly one of unlock, lock and gold, toggling only objects
            /// whose active state differs. Any other state changes nothing.
            /// </summary>
            public void ShowIt(int state, ulong price, int enough)
            {
                switch (state)
                {
                    case 0:
                        if (!_unlock.gameObject.activeSelf)
                        {
                            _unlock.gameObject.SetActive(true);
                        }
                        if (_lock.gameObject.activeSelf)
                        {
                            _lock.gameObject.SetActive(false);
                        }
                        if (_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(false);
                        }
                        break;
                    case 1:
                        if (_unlock.gameObject.activeSelf)
                        {
                            _unlock.gameObject.SetActive(false);
                        }
                        if (!_lock.gameObject.activeSelf)
                        {
                            _lock.gameObject.SetActive(true);
                        }
                        if (_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(false);
                        }
                        break;
                    case 2:
                        if (_unlock.gameObject.activeSelf)
                        {
                            _unlock.gameObject.SetActive(false);
                        }
                        if (_lock.gameObject.activeSelf)
                        {
                            _lock.gameObject.SetActive(false);
                        }
                        if (!_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(true);
                        }
                        // Short-form gold price, written only while the gold group is shown.
                        _goldTxt.text = MusicPlayerDataAssist.ChangeBigNumToKMB(price);
                        break;
                }


                //不够钱的
                if (enough == 0)
                {
                    //灰色 材料

                    if (_gold.gameObject.activeSelf)
                    {
                        // Only a visible gold icon is tinted, so the enough flag has no effect in
                        // states 0 and 1.
                        _imgGold.material.SetColor("_FixedColor", PriceNotEnough);
                    }
                }
                else
                {
                    if (_gold.gameObject.activeSelf)
                    {
                        _imgGold.material.SetColor("_FixedColor", PriceEnough);
                    }
                }
            }

            //按钮
            public BtnItemClick onBtnItemClick;
            /// <summary>
            /// Forwards only clicks on this button's own object, and does nothing when no handler
            /// is set.
            /// </summary>
            private void OnButtonClick(GameObject go)
            {
                if (go.Equals(_btnClick.gameObject))
                {
                    if (onBtnItemClick != null)
                    {
                        onBtnItemClick();
                    }
                }
            }

            public delegate void BtnItemClick();
        }
    }
}
