/*
 * Runs a shop panel with two scroll lists, cards and props, built from the EnvUIAssistResource
 * shop tables. ShowIt clones one row per table key from a hidden template row, reusing rows cached
 * by the integer key on later calls, redraws each row's state and price, resizes the content to
 * fit, selects the card tab and registers with UICallBackManager. Each row reports clicks through
 * a delegate that carries its index, state and price. The panel then checks gold or diamonds, adds
 * cards through EnvSectionAssist or sets prop percentages, and shows a tip when something fails.
 * CreateIt must run before ShowIt, because every later method uses the children it looks up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public partial class MusicShopPanel2 : UIBase, IUICallBack
{
    public MusicShopPanel2() { }
    #region 组件引用

    private UIButton _btnClose;

    private ScrollViewButton _btnCard;

    private ScrollViewButton _btnProp;

    /// <summary>
    /// 0 shows the card list and 1 the prop list. SelectItem sets it, and CardPropState reads it to
    /// mark the matching tab button.
    /// </summary>
    private int selectState = 0;

    private Transform _scrollCard;

    private Transform _scrollRectCard;

    private RectTransform _scrollRectCardRT;

    private GridLayoutGroup _scrollRectCardGrid;

    /// <summary>
    /// Inactive template row that stays a child of the card content; ShowIt clones it for each card
    /// entry, which is why the height math subtracts one child.
    /// </summary>
    private ScrollViewCardItem _scrollRectCardItem;

    private Transform _scrollProp;

    private Transform _scrollRectProp;

    private RectTransform _scrollRectPropRT;

    private GridLayoutGroup _scrollRectPropGrid;

    private ScrollViewPropItem _scrollRectPropItem;

    private Transform _tipGadgetNode;

    /// <summary>
    /// Card rows keyed by the parsed table key, so repeated ShowIt calls redraw existing rows
    /// instead of cloning again. PlayerDataCallBack indexes it directly, so every table key needs a
    /// row made by ShowIt first.
    /// </summary>
    private Dictionary<int, ScrollViewCardItem> _scrollViewCardItemDic = new Dictionary<int, ScrollViewCardItem>();

    private Dictionary<int, ScrollViewPropItem> _scrollViewPropItemDic = new Dictionary<int, ScrollViewPropItem>();

    /// <summary>
    /// Passed by ref, together with _tipGadgetNode, to each TipGadgetManager.TipGadgetControl call
    /// when a purchase cannot complete.
    /// </summary>
    private List<TipGadget> _tipGadgetList = new List<TipGadget>();

    /// <summary>
    /// Copied from UICtlGlobal when the class is first used; the nested item and button classes
    /// read these four colors to tint locked cards and unaffordable prices.
    /// </summary>
    private static Color PriceEnough = UICtlGlobal.PriceEnough;

    private static Color PriceNotEnough = UICtlGlobal.PriceNotEnough;

    private static Color LockColor = UICtlGlobal.LockColor;

    private static Color UnLockColor = UICtlGlobal.UnLockColor;

    /// <summary>
    /// Finds children by fixed paths and attaches the runtime components; a missing path makes the
    /// following line throw.
    /// </summary>
    public override void CreateIt()
    {
        base.CreateIt();

        _btnClose = transform.Find("BtnClose").gameObject.AddComponent<UIButton>();

        _btnClose.OnBindEventClick(OnButtonClick);
        _btnCard = transform.Find("BtnCard").gameObject.AddComponent<ScrollViewButton>();

        // ScrollViewButton.CreateIt caches its "Image" child, which its ShowIt and HideIt toggle
        // as the selected marker.
        _btnCard.CreateIt();

        _btnCard.OnBindEventClick(OnButtonClick);

        _btnProp = transform.Find("BtnProp").gameObject.AddComponent<ScrollViewButton>();

        _btnProp.CreateIt();

        _btnProp.OnBindEventClick(OnButtonClick);

        _scrollCard = transform.Find("ScrollViewCard");

        _scrollRectCard = _scrollCard.Find("Viewport/Content");

        _scrollRectCardRT = _scrollRectCard.GetComponent<RectTransform>();

        _scrollRectCardGrid = _scrollRectCardRT.GetComponent<GridLayoutGroup>();

        _scrollRectCardItem = _scrollRectCard.Find("CardItem").gameObject.AddComponent<ScrollViewCardItem>();

        // The template stays inactive so it is neither shown nor clicked; clones are activated
        // when they are made.
        _scrollRectCardItem.gameObject.SetActive(false);

        _scrollProp = transform.Find("ScrollViewProp");

        _scrollRectProp = _scrollProp.Find("Viewport/Content");

        _scrollRectPropRT = _scrollRectProp.GetComponent<RectTransform>();

        _scrollRectPropGrid = _scrollRectPropRT.GetComponent<GridLayoutGroup>();

        _scrollRectPropItem = _scrollRectProp.Find("PropItem").gameObject.AddComponent<ScrollViewPropItem>();

        _scrollRectPropItem.gameObject.SetActive(false);

        // Parent object under which purchase tips are created.
        _tipGadgetNode = transform.Find("Tip");
    }

    /// <summary>
    /// 界面状态更新（生成组件， 调用组件ShowIt（）， 添加监听）
    /// </summary>
    public override void ShowIt()
    {
        base.ShowIt();
        //卡片的获取显示列表
        foreach (var item in EnvUIAssistResource.UiShop2CardItem)
        {
            ScrollViewCardItem cardItem;
            //检测卡片是否添加并初始化
            if (!_scrollViewCardItemDic.ContainsKey(int.Parse(item.Key)))
            {
                // First time this key is seen: clone the template under the content, activate it
                // and reset position, size and scale so the GridLayoutGroup can place and size the
                // cell.
                var go = GameObject.Instantiate(_scrollRectCardItem.gameObject);
                var goRT = go.GetComponent<RectTransform>();

                go.transform.SetParent(_scrollRectCard);
                go.gameObject.SetActive(true);

                goRT.anchoredPosition3D = Vector3.zero;
                goRT.sizeDelta = Vector3.zero;
                go.transform.localScale = Vector3.one;

                cardItem = go.GetComponent<ScrollViewCardItem>();

                cardItem.CreateIt();

                // Clicks on this row come back through SrollViewCardItemClick with the row's
                // current index, state and price.
                cardItem.onCardItemClick = SrollViewCardItemClick;

                _scrollViewCardItemDic.Add(int.Parse(item.Key), cardItem);
            }
            else
            {
                cardItem = _scrollViewCardItemDic[int.Parse(item.Key)];
            }

            //显示时进行下，内容状态+价格
            //加价条件
            cardItem.ShowIt(int.Parse(item.Key), MusicPlayerData.Instance.cardGameRoleLevel, MusicPlayerDataAssist.GetCardGameShopDataTime_Shop(int.Parse(item.Key)),
                ulong.Parse(item.Value.FirstBuy), float.Parse(item.Value.NextMul, CultureInfo.InvariantCulture), int.Parse(item.Value.Diamond));

        }
        //监测添加的item
        float spaceCardY = _scrollRectCardGrid.spacing.y;
        float sizeCardY = _scrollRectCardGrid.cellSize.y;

        var sizeCard = _scrollRectCardRT.sizeDelta;

        // Height treats each clone as its own row and leaves out the template. For example, 5
        // clones plus the template make 6 children; with cell 200, spacing 20 and top padding 10
        // this gives 5 × (200 + 20) + 10 = 1110.
        sizeCard.y = (_scrollRectCardRT.childCount - 1) * (sizeCardY + spaceCardY) + _scrollRectCardGrid.padding.top;

        _scrollRectCardRT.sizeDelta = sizeCard;
        //道具的获取和显示
        foreach (var item in EnvUIAssistResource.UiShop2PropItem)
        {
            ScrollViewPropItem propItem;
            //检测是否添加并初始化
            if (!_scrollViewPropItemDic.ContainsKey(int.Parse(item.Key)))
            {
                // Same cloning and reset as for cards, under the prop content.
                var go = GameObject.Instantiate(_scrollRectPropItem.gameObject);
                var goRT = go.GetComponent<RectTransform>();

                go.transform.SetParent(_scrollRectProp);
                go.gameObject.SetActive(true);

                goRT.anchoredPosition3D = Vector3.zero;
                goRT.sizeDelta = Vector3.zero;
                go.transform.localScale = Vector3.one;

                propItem = go.GetComponent<ScrollViewPropItem>();

                propItem.CreateIt();

                // Prop clicks come back through ScrollViewPropItemClick.
                propItem.onPropItemClick = ScrollViewPropItemClick;

                _scrollViewPropItemDic.Add(int.Parse(item.Key), propItem);
            }
            else
            {
                propItem = _scrollViewPropItemDic[int.Parse(item.Key)];
            }

            //显示时进行下，内容状态+价格
            //加价条件
            propItem.ShowIt(int.Parse(item.Key), MusicPlayerData.Instance.roleShopLevel, ulong.Parse(EnvUIAssistResource.UiShop2PropItem[item.Key].Gold));

        }
        //监测添加的item
        float spacePropY = _scrollRectPropGrid.spacing.y;
        float sizePropY = _scrollRectPropGrid.cellSize.y;

        var sizeProp = _scrollRectPropRT.sizeDelta;

        // Same height rule as the card list: clones only, one row each, plus top padding.
        sizeProp.y = (_scrollRectPropRT.childCount - 1) * (sizePropY + spacePropY) + _scrollRectPropGrid.padding.top;

        _scrollRectPropRT.sizeDelta = sizeProp;
        // Every ShowIt returns to the card tab. SelectItem runs first because CardPropState reads
        // the selectState it sets.
        SelectItem(0);
        CardPropState();
        // Paired with UnRegisterNotify in HideIt, so callbacks from UICallBackManager follow the
        // panel's shown state.
        UICallBackManager.Instance.RegisterNotify(this);
    }

    /// <summary>
    /// 界面状态更新（取消进度监听）
    /// </summary>
    public override void HideIt()
    {
        base.HideIt();
        UICallBackManager.Instance.UnRegisterNotify(this);
    }
    #endregion 组件引用

    #region 显示状态的切换控制
    /// <summary>
    /// 激活按钮设置
    /// </summary>
    /// <param name="state"></param>
    void SelectItem(int state)
    {
        //上层用来进行ScrollView的显示判断
        selectState = state;

        // Only toggles objects whose active state differs. Props are re-sorted only when their
        // list goes from hidden to shown. Values other than 0 and 1 change selectState without
        // touching either list.
        switch (selectState)
        {
            case 0:
                if (!_scrollCard.gameObject.activeSelf)
                {
                    _scrollCard.gameObject.SetActive(true);
                }

                if (_scrollProp.gameObject.activeSelf)
                {
                    _scrollProp.gameObject.SetActive(false);
                }

                break;
            case 1:
                if (_scrollCard.gameObject.activeSelf)
                {
                    _scrollCard.gameObject.SetActive(false);
                }

                if (!_scrollProp.gameObject.activeSelf)
                {
                    ScrollPropSort();
                    _scrollProp.gameObject.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Reorders the prop rows inside the content. Buyable rows (state 2) come first, cheapest
    /// first, then too-advanced rows (1), then bought rows (0). States 1 and 0 keep dictionary
    /// order.
    /// </summary>
    void ScrollPropSort()
    {
        //根据状态和价格，把道具排序一下
        var buyableProps = new List<ScrollViewPropItem>();
        var boughtProps = new List<ScrollViewPropItem>();
        var tooAdvancedProps = new List<ScrollViewPropItem>();

        foreach (var item in _scrollViewPropItemDic)
        {
            if (item.Value.GetState() == 2)
            {
                buyableProps.Add(item.Value);
            }
            else if (item.Value.GetState() == 1)
            {
                tooAdvancedProps.Add(item.Value);
            }
            else if (item.Value.GetState() == 0)
            {
                boughtProps.Add(item.Value);
            }
        }

        buyableProps.Sort((x, y) =>
        {
            return x.GetPrice().CompareTo(y.GetPrice());
        });

        List<ScrollViewPropItem> sortList = new List<ScrollViewPropItem>();

        sortList.AddRange(buyableProps);

        sortList.AddRange(tooAdvancedProps);

        sortList.AddRange(boughtProps);

        //写道具的排序层级
        for (int i = 0; i < sortList.Count; i++)
        {
            // Moving each row to the end in list order leaves the child order equal to sortList,
            // and the grid lays out children in that order.
            sortList[i].transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// Shared handler for the close button and both tab buttons, told apart by the clicked object.
    /// The tab branches set selectState before CardPropState reads it.
    /// </summary>
    public void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnClose.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            // HideIt also unregisters the panel from UICallBackManager.
            HideIt();
        }
        else if (go.Equals(_btnCard.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            SelectItem(0);
            CardPropState();
        }
        else if (go.Equals(_btnProp.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            SelectItem(1);
            CardPropState();
        }
    }

    /// <summary>
    /// 激活按钮切换
    /// </summary>
    void CardPropState()
    {
        switch (selectState)
        {
            case 0:
                _btnCard.ShowIt();
                _btnProp.HideIt();
                break;
            case 1:
                _btnCard.HideIt();
                _btnProp.ShowIt();
                break;
        }
    }

    /// <summary>
    /// State comes from the row's last ShowIt: 0 ad, 1 locked, 2 gold, 3 diamond. The click sound
    /// plays for every state, including locked.
    /// </summary>
    void SrollViewCardItemClick(int index, int state, ulong price)
    {
        UIManagerCtl.Instance.PlayAudio("button1", false);

        switch (state)
        {
            // Stores the card in adIndex before asking for an ad; BuySuccess reads it later to add
            // that card.
            case 0:
                //获取广告点击
                adIndex = index;
                //调用下广告
                SystemAndroidCaller.Instance.MessageNotification("1");
                break;
            case 1:
                //不需要处理
                break;
            // Gold path: check funds, try to add the card, and spend gold only after the add
            // succeeds, so a full space costs nothing.
            case 2:
                //使用黄金购买处理
                var sufficient = MusicPlayerDataAssist.IsEnoughGold(price);

                if (sufficient)
                {
                    //够的情况下，需要添加卡片成功或失败
                    bool success = EnvSectionAssist.OutSideAddCard(index);

                    if (!success)
                    {
                        //无空间了 弹窗
                        TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.SpaceUnEnought, ref _tipGadgetList, _tipGadgetNode);
                        break;
                    }

                    // Subtracts the gold through the call that also records the purchase for this
                    // card index.
                    MusicPlayerDataAssist.MiniGold_PurchaseRecord(price, index);
                }
                else
                {
                    //不够黄金的弹窗
                    TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.GoldUnEnought, ref _tipGadgetList, _tipGadgetNode);
                }
                break;
            // Diamond path keeps the same order: check funds, add the card, then subtract diamonds
            // only on success.
            case 3:
                //使用钻石购买处理
                var sufficientDiamond = MusicPlayerDataAssist.IsEnoughtDiamond(price);

                if (!sufficientDiamond)
                {
                    //不够钻石的弹窗
                    TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.DiamondUnEnought, ref _tipGadgetList, _tipGadgetNode);
                    break;
                }

                var added = EnvSectionAssist.OutSideAddCard(index);

                if (added)
                {
                    MusicPlayerDataAssist.MiniDiamond(price);
                }
                else
                {
                    TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.SpaceUnEnought, ref _tipGadgetList, _tipGadgetNode);
                    break;
                }


                break;
        }
    }

    /// <summary>
    /// Only state 2 (prop at the current shop level) does anything; clicks on bought (0) or
    /// too-advanced (1) props only play the sound.
    /// </summary>
    void ScrollViewPropItemClick(int index, int state, ulong price)
    {
        UIManagerCtl.Instance.PlayAudio("button1", false);

        switch (state)
        {
            case 0:
                //是存在的 提示
                break;
            case 1:
                //不需要处理
                break;
            case 2:
                //使用黄金购买处理
                var sufficient = MusicPlayerDataAssist.IsEnoughGold(price);

                if (sufficient)
                {
                    //购买完成
                    //修改内容
                    if (index < 10)
                    {
                        MusicPlayerDataAssist.SetPropSalePer(int.Parse(EnvUIAssistResource.UiShop2PropItem[index.ToString()].SalePer));
                    }   
                    else
                    {
                        MusicPlayerDataAssist.SetPropEarningPer(int.Parse(EnvUIAssistResource.UiShop2PropItem[index.ToString()].EarningPer));
                    }

                    // Gold is subtracted after the percentage is set; no step between the funds
                    // check and the spend can fail.
                    MusicPlayerDataAssist.MiniGold(price);

                }
                else
                {
                    //不够黄金的弹窗
                    TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.GoldUnEnought, ref _tipGadgetList, _tipGadgetNode);
                }
                break;
        }
    }

    /// <summary>
    /// 广告观看完成，添加卡片
    /// </summary>
    public void BuySuccess()
    {
        // Adds the card stored in adIndex by the last ad click and shows the no-space tip if the
        // add fails; no currency is involved.
        if (!EnvSectionAssist.OutSideAddCard(adIndex))
        {
            TipGadgetManager.TipGadgetControl(TipGadgetGlobalData.SpaceUnEnought, ref _tipGadgetList, _tipGadgetNode);
        }
    }

    /// <summary>
    /// 玩家数据变化时刷新卡片和道具
    /// </summary>
    public void PlayerDataCallBack()
    {
        // Redraws every card with the current level, purchase count and discount, updates each
        // prop's state from the new shop level, then re-sorts props. A table key with no row makes
        // the dictionary lookup throw.
        foreach (var item in EnvUIAssistResource.UiShop2CardItem)
        {
            var cardItem = _scrollViewCardItemDic[int.Parse(item.Key)];

            cardItem.ShowIt(int.Parse(item.Key), MusicPlayerData.Instance.cardGameRoleLevel, MusicPlayerDataAssist.GetCardGameShopDataTime_Shop(int.Parse(item.Key)),
                ulong.Parse(item.Value.FirstBuy), float.Parse(item.Value.NextMul, CultureInfo.InvariantCulture), int.Parse(item.Value.Diamond));
        }

        foreach (var item in _scrollViewPropItemDic)
        {
            // UpDateShowIt keeps the row's stored index and price, so only state and affordability
            // can change.
            item.Value.UpDateShowIt(MusicPlayerData.Instance.roleShopLevel);
        }

        ScrollPropSort();
    }

    #endregion 显示状态的切换控制

    #region SrollView Button
    /// <summary>
    /// Tab button whose "Image" child marks it as selected. CreateIt must run before ShowIt or
    /// HideIt use that child.
    /// </summary>
    class ScrollViewButton : UIButton
    {
        public ScrollViewButton() { }

        private Transform _childTf;

        public void CreateIt()
        {
            _childTf = transform.Find("Image");
        }

        public void ShowIt()
        {
            if (!_childTf.gameObject.activeSelf)
            {
                _childTf.gameObject.SetActive(true);
            }
        }

        public void HideIt()
        {
            if (_childTf.gameObject.activeSelf)
            {
                _childTf.gameObject.SetActive(false);
            }
        }
    }
    #endregion SrollView Button

    #region Card SrollView Item组件
    /// <summary>
    /// Card waiting for an ad result: written by SrollViewCardItemClick in state 0 and read by
    /// BuySuccess.
    /// </summary>
    int adIndex;
    private partial class ScrollViewCardItem : MonoBehaviour
    {
        ///卡片的地址
        string _imageCardPath = string.Empty;

        Text _txtLevel;

        Image _imageCard;

        CardItemButton _btnCardItem;

        CardItemDisCount _imgDisCount;

        int _index;

        /// <summary>
        /// 0 ad, 1 locked, 2 gold, 3 diamond, as set by ShowIt.
        /// </summary>
        int _state;

        /// <summary>
        /// Gold or diamond amount. States 0 and 1 do not set it, so it keeps the value from an
        /// earlier ShowIt.
        /// </summary>
        ulong _price;

        /// <summary>
        /// 1 when the player can pay and 0 when not; only states 2 and 3 can set it to 0.
        /// </summary>
        int _priceEnought;

        public void CreateIt()
        {
            _txtLevel = transform.Find("TxtLevel").GetComponent<Text>();
            _imageCard = transform.Find("ImageCard").GetComponent<Image>();
            // Each row gets its own material instance, so tinting one card leaves the others
            // alone; OnDestroy destroys it.
            _imageCard.material = new Material(Shader.Find("Custom/UIColor"));

            _imgDisCount = transform.Find("DisCount").gameObject.AddComponent<CardItemDisCount>();

            _imgDisCount.CreateIt();

            // Badge starts hidden; ShowIt shows it only while salePer is non-zero.
            _imgDisCount.gameObject.SetActive(false);

            _btnCardItem = transform.Find("BtnGet").gameObject.AddComponent<CardItemButton>();

            _btnCardItem.CreateIt();

            _btnCardItem.onBtnItemClick = SendButtonClick;
        }

        // The card's own material goes with it (the template row has none).
        private void OnDestroy()
        {
            if (_imageCard != null)
            {
                Destroy(_imageCard.material);
            }
        }

        /// <summary>
        /// 显示的时候，需要知道，卡片索引， 卡片解锁状态， 卡片价格
        /// </summary>
        public void ShowIt(int index, int roleLevel, int purchaseTimes, ulong firstBuy, float nextMul, int diamond)
        {
            // Recomputes state, price and affordability on every call. The panel calls it on show
            // and on each player data change.
            _index = index;

            //0可广告 1未解锁 2黄金 3钻石
            _state = 1;

            //1够 0不够
            _priceEnought = 1;

            _txtLevel.text = _index.ToString();

            // Gold price grows by nextMul for each purchase, then takes the sale discount. For
            // example, firstBuy 100, nextMul 1.5, 2 purchases and salePer 20 give 100 × 2.25 × 0.8
            // = 180. The math runs in float and the cast truncates.
            ulong price = (ulong)(firstBuy * Mathf.Pow(nextMul, purchaseTimes) * (1 - 1.0f * MusicPlayerData.Instance.salePer / 100f));


            // Bands by roleLevel. Below 6 only card 1 is sold for gold. Levels 6 and 7 open more
            // gold cards plus two diamond cards. From 8, one card becomes an ad card when
            // ADButton() returns 1. From 10 the bands move with roleLevel. Unmatched cards stay
            // locked.
            if (roleLevel < 6)
            {
                if (index == 1)
                {
                    _state = 2;

                    _price = price;
                }
            }
            else if (roleLevel < 7)
            {
                if (index == 1 || index == 2)
                {
                    _state = 2;

                    _price = price;
                }
                else if (index == 3 || index == 4)
                {
                    _state = 3;

                    // Diamond price is the table's flat Diamond value; purchase count and discount
                    // do not change it.
                    _price = (ulong)diamond;
                }
            }
            else if (roleLevel < 8)
            {
                if (index == 1 || index == 2 || index == 3)
                {
                    _state = 2;

                    _price = price;
                }
                else if (index == 4 || index == 5)
                {
                    _state = 3;

                    _price = (ulong)diamond;
                }
            }
            else if (roleLevel < 9)
            {
                if (index == 1 || index == 2)
                {
                    _state = 2;

                    _price = price;
                }
                else if (index == 3)
                {
                    // When ADButton() returns 1 the card is an ad card and _price is not updated;
                    // otherwise it is sold for gold like its neighbours.
                    if(SystemAndroidCaller.Instance.ADButton() == 1)
                    {
                        _state = 0;
                    }
                    else
                    {
                        _state = 2;

                        _price = price;
                    }
                    
                }
                else if (index == 4)
                {
                    _state = 2;

                    _price = price;
                }
                else if (index == 5 || index == 6)
                {
                    _state = 3;

                    _price = (ulong)diamond;
                }
            }
            else if (roleLevel < 10)
            {
                if (index == 1 || index == 2 || index == 3)
                {
                    _state = 2;

                    _price = price;
                }
                else if (index == 4)
                {
                    if (SystemAndroidCaller.Instance.ADButton() == 1)
                    {
                        _state = 0;
                    }
                    else
                    {
                        _state = 2;

                        _price = price;
                    }
                }
                else if (index == 5)
                {
                    _state = 2;

                    _price = price;
                }
                else if (index == 6 || index == 7)
                {
                    _state = 3;

                    _price = (ulong)diamond;
                }
            }
            else if (roleLevel >= 10)
            {
                // Example for roleLevel 12: cards 1–6 gold, 7 ad or gold, 8 gold, 9–10 diamond,
                // and 11 and up locked.
                if (index <= roleLevel - 6)
                {
                    _state = 2;

                    _price = price;
                }
                else if (index == roleLevel - 5)
                {
                    if (SystemAndroidCaller.Instance.ADButton() == 1)
                    {
                        _state = 0;
                    }
                    else
                    {
                        _state = 2;

                        _price = price;
                    }
                }
                else if (index == roleLevel - 4)
                {
                    _state = 2;

                    _price = price;
                }
                else if (index <= roleLevel - 2)
                {
                    _state = 3;

                    _price = (ulong)diamond;
                }
            }

            //显示自己是哪种状态，同时显示自己是哪个卡片
            if (!_imageCardPath.Equals(EnvUIAssistResource.UiShop2CardItem[index.ToString()].Path))
            {
                // The sprite is reloaded only when the table path differs from the one cached at
                // the last load.
                _imageCardPath = EnvUIAssistResource.UiShop2CardItem[index.ToString()].Path;

                _imageCard.overrideSprite = EnvGameResLoad.GetSprite(_imageCardPath);
            }


            // Locked cards get LockColor through the shader's _FixedColor property, and every
            // other state gets UnLockColor.
            switch (_state)
            {
                case 1:
                    _imageCard.material.SetColor("_FixedColor", LockColor);
                    break;
                default:
                    _imageCard.material.SetColor("_FixedColor", UnLockColor);
                    break;
            }

            //显示材料的数量够不够
            if (_state == 2)
            {
                // Only gold and diamond states are checked for funds; ad and locked cards always
                // pass 1.
                var sufficient = MusicPlayerDataAssist.IsEnoughGold(_price);

                if (!sufficient)
                {
                    _priceEnought = 0;
                }
            }
            else if (_state == 3)
            {
                var sufficient = MusicPlayerDataAssist.IsEnoughtDiamond(_price);

                if (!sufficient)
                {
                    _priceEnought = 0;
                }
            }

            _btnCardItem.ShowIt(_state, _price, _priceEnought);

            // Badge follows salePer: hidden at 0, otherwise shown with that value as a percent.
            if(MusicPlayerData.Instance.salePer == 0)
            {
                if (_imgDisCount.gameObject.activeSelf)
                {
                    _imgDisCount.gameObject.SetActive(false);
                }
            }
            else
            {
                if (!_imgDisCount.gameObject.activeSelf)
                {
                    _imgDisCount.gameObject.SetActive(true);
                }

                _imgDisCount.ShowIt(MusicPlayerData.Instance.salePer);
            }
        }


        //监听ScrollViewItem的点击
        public CardItemClick onCardItemClick;
        /// <summary>
        /// Sends the values from the last ShowIt, so the panel acts on what the row currently
        /// shows.
        /// </summary>
        private void SendButtonClick()
        {
            if (onCardItemClick != null)
            {
                onCardItemClick(_index, _state, _price);
            }
        }

        public delegate void CardItemClick(int index, int state, ulong price);
    }
    #endregion Card SrollView Item组件

    #region Prop SrollView Item组件
    private partial class ScrollViewPropItem : MonoBehaviour
    {
        private string _imagePropPath = string.Empty;

        private Image _imageProp;

        private int _index;

        /// <summary>
        /// 0 bought, 1 too advanced, 2 buyable at the current shop level.
        /// </summary>
        private int _state;

        private ulong _price;

        private PropItemButton _propItemButton;

        private int _priceEnought;

        public void CreateIt()
        {
            _imageProp = transform.Find("ImageProp").GetComponent<Image>();

            _propItemButton = transform.Find("BtnGet").gameObject.AddComponent<PropItemButton>();

            _propItemButton.CreateIt();

            _propItemButton.onBtnItemClick = SendButtonClick;
        }

        /// <summary>
        /// Compares the prop's level, index % 10, with one field of the '|'-separated
        /// roleShopLevel: field 0 for indexes below 10 and field 1 otherwise. Example: index 13
        /// with "2|3" gives propLevel 3 and shop level 3, so state 2. A string without a second
        /// field throws for indexes 10 and up.
        /// </summary>
        public void ShowIt(int index, string roleShopLevel, ulong price)
        {
            _index = index;

            _priceEnought = 1;

            // Price is the table's fixed Gold value passed in by the panel; no discount applies.
            _price = price;
            //由索引和解锁状态可以推出该道具是什么状态
            //所有状态一致处理！
            if (_index < 10)
            {
                //该道具是降价器
                int propLevel = _index % 10;
                int levelShopNow = int.Parse(roleShopLevel.Split('|')[0]);

                //0已购买 2适合 1太高级了
                if (levelShopNow > propLevel)
                {
                    //拥有 且已购买过
                    _state = 0;
                }
                else if (levelShopNow == propLevel)
                {
                    //适合的
                    _state = 2;
                }
                else if (levelShopNow < propLevel)
                {
                    //太高级了
                    _state = 1;
                }

            }
            else
            {
                //该道具是工资器
                int propLevel = _index % 10;
                int levelShopNow = int.Parse(roleShopLevel.Split('|')[1]);

                //0已购买 2适合 1太高级了
                if (levelShopNow > propLevel)
                {
                    //拥有 且已购买过
                    _state = 0;
                }
                else if (levelShopNow == propLevel)
                {
                    //适合的
                    _state = 2;
                }
                else if (levelShopNow < propLevel)
                {
                    //太高级了
                    _state = 1;
                }
            }

            //显示自己是哪种状态，同时显示自己是哪个道具
            if (!_imagePropPath.Equals(EnvUIAssistResource.UiShop2PropItem[index.ToString()].Path))
            {
                // The sprite is reloaded only when the table path changes from the cached one.
                _imagePropPath = EnvUIAssistResource.UiShop2PropItem[index.ToString()].Path;

                _imageProp.overrideSprite = EnvGameResLoad.GetSprite(_imagePropPath);
            }

            //显示材料的数量够不够
            if (_state == 2)
            {
                // Only buyable props are checked for funds; bought and too-advanced props keep
                // _priceEnought at 1.
                var sufficient = MusicPlayerDataAssist.IsEnoughGold(_price);

                if (!sufficient)
                {
                    _priceEnought = 0;
                }
            }

            _propItemButton.ShowIt(_state, _price, _priceEnought);
        }

        /// <summary>
        /// Re-runs ShowIt with the stored index and price, so it needs one earlier ShowIt; only the
        /// shop level is new.
        /// </summary>
        public void UpDateShowIt(string roleShopLevel)
        {
            ShowIt(_index, roleShopLevel, _price);
        }

        /// <summary>
        /// ScrollPropSort groups rows by this value.
        /// </summary>
        public int GetState()
        {
            return _state;
        }

        /// <summary>
        /// ScrollPropSort orders buyable rows by this value, ascending.
        /// </summary>
        public ulong GetPrice()
        {
            return _price;
        }

        public int GetIndex()
        {
            return _index;
        }

        //监听ScrollViewItem的点击 传入了 索引 状态 价格
        public PropItemClick onPropItemClick;
        /// <summary>
        /// Forwards the index, state and price from the last ShowIt; nothing happens if no handler
        /// is set.
        /// </summary>
        private void SendButtonClick()
        {
            if (onPropItemClick != null)
            {
                onPropItemClick(_index, _state, _price);
            }
        }

        public delegate void PropItemClick(int index, int state, ulong price);
    }
    #endregion Prop SrollView Item组件
}
