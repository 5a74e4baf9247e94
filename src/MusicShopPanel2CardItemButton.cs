/*
 * Draws the buy button inside a card row. ShowIt shows one of four child groups (ad, lock, gold,
 * diamond) to match the row state, writes the gold or diamond price in short form, and tints the
 * visible currency icon by whether the player can pay. CreateIt must run first: it attaches the
 * UIButton, finds the children and gives each icon its own material. Clicks go through
 * onBtnItemClick to the card row, which adds its index, state and price.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class MusicShopPanel2
{
    //每个格子的按钮
    private partial class ScrollViewCardItem
    {
        private class CardItemButton : MonoBehaviour
        {
            private UIButton _btnClick;

            private Transform _adFree;

            private Transform _lock;

            private Transform _gold;

            private Image _imgGold;

            private Transform _diamond;

            private Image _imgDiamond;

            private Text _goldTxt;

            private Text _diamondTxt;

            public void CreateIt()
            {
                _btnClick = gameObject.AddComponent<UIButton>();

                _btnClick.OnBindEventClick(OnButtonClick);

                _adFree = transform.Find("AdFree");

                _lock = transform.Find("Lock");

                _gold = transform.Find("Gold");

                _imgGold = _gold.Find("Image").GetComponent<Image>();

                _diamond = transform.Find("Diamond");

                _imgDiamond = _diamond.Find("Image").GetComponent<Image>();

                _goldTxt = _gold.Find("Txt").GetComponent<Text>();

                _diamondTxt = _diamond.Find("Txt").GetComponent<Text>();

                // Each icon gets a separate material, so a tint does not spread to other rows or
                // to the other icon; OnDestroy destroys both.
                _imgGold.material = new Material(Shader.Find("Custom/UIColor"));

                _imgDiamond.material = new Material(Shader.Find("Custom/UIColor"));
            }

            // The button's own materials go with it.
            private void OnDestroy()
            {
                Destroy(_imgGold.material);
                Destroy(_imgDiamond.material);
            }

            /// <summary>
            /// Each state 0–3 turns on exactly one group and turns off the other three, toggling
            /// only objects whose active state differs. Any other state leaves the groups as they
            /// were.
            /// </summary>
            public void ShowIt(int state, ulong price, int enough)
            {
                //0可广告 1未解锁 2黄金 3钻石
                switch (state)
                {
                    case 0:
                        if (!_adFree.gameObject.activeSelf)
                        {
                            _adFree.gameObject.SetActive(true);
                        }
                        if (_lock.gameObject.activeSelf)
                        {
                            _lock.gameObject.SetActive(false);
                        }
                        if (_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(false);
                        }
                        if (_diamond.gameObject.activeSelf)
                        {
                            _diamond.gameObject.SetActive(false);
                        }
                        break;
                    case 1:
                        if (_adFree.gameObject.activeSelf)
                        {
                            _adFree.gameObject.SetActive(false);
                        }
                        if (!_lock.gameObject.activeSelf)
                        {
                            _lock.gameObject.SetActive(true);
                        }
                        if (_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(false);
                        }
                        if (_diamond.gameObject.activeSelf)
                        {
                            _diamond.gameObject.SetActive(false);
                        }
                        break;
                    case 2:
                        if (_adFree.gameObject.activeSelf)
                        {
                            _adFree.gameObject.SetActive(false);
                        }
                        if (_lock.gameObject.activeSelf)
                        {
                            _lock.gameObject.SetActive(false);
                        }
                        if (!_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(true);
                        }
                        if (_diamond.gameObject.activeSelf)
                        {
                            _diamond.gameObject.SetActive(false);
                        }
                        // Price text is written only for the group being shown; ChangeBigNumToKMB
                        // shortens large amounts for display.
                        _goldTxt.text = MusicPlayerDataAssist.ChangeBigNumToKMB(price);
                        break;
                    case 3:
                        if (_adFree.gameObject.activeSelf)
                        {
                            _adFree.gameObject.SetActive(false);
                        }
                        if (_lock.gameObject.activeSelf)
                        {
                            _lock.gameObject.SetActive(false);
                        }
                        if (_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(false);
                        }
                        if (!_diamond.gameObject.activeSelf)
                        {
                            _diamond.gameObject.SetActive(true);
                        }
                        // Diamond amount uses the same short number format as gold.
                        _diamondTxt.text = MusicPlayerDataAssist.ChangeBigNumToKMB(price);
                        break;
                }


                //不够钱的
                if (enough == 0)
                {
                    //灰色 材料
                    if (_gold.gameObject.activeSelf)
                    {
                        // The tint reads which icon the switch above left active, so it must come
                        // after the switch. A hidden icon keeps its last tint until it is shown
                        // again.
                        _imgGold.material.SetColor("_FixedColor", PriceNotEnough);
                    }
                    if (_diamond.gameObject.activeSelf)
                    {
                        _imgDiamond.material.SetColor("_FixedColor", PriceNotEnough);
                    }
                }
                else
                {
                    if (_gold.gameObject.activeSelf)
                    {
                        _imgGold.material.SetColor("_FixedColor", PriceEnough);
                    }
                    if (_diamond.gameObject.activeSelf)
                    {
                        _imgDiamond.material.SetColor("_FixedColor", PriceEnough);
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
