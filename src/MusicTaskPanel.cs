/*
 * Builds and drives a two-tab task panel with one list of daily tasks and one of achievements.
 * Each row is cloned from a hidden template under its scroll content and cached by the integer
 * form of its configuration key, so reopening the panel reuses rows and only redraws them.
 * CreateIt must run before ShowIt, since it finds the child objects, attaches the row and button
 * components and hides both templates. ShowIt refreshes every row from the configuration tables,
 * sizes both scroll contents and selects the daily tab. A row's claim button reports index,
 * currency state, price and whether the target is reached to the panel, which credits gold or
 * diamonds, marks the task claimed and redraws the row; achievement rows are then reordered so
 * unclaimed ones come before claimed ones.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using SimpleJson;
using System.Timers;

public class MusicTaskPanel : UIBase
{
    /// <summary>
    /// Tints for a price icon whose task target is reached or not, read once from UICtlGlobal when
    /// the class is first used and shared by every row button.
    /// </summary>
    private static Color PriceEnough = UICtlGlobal.PriceEnough;
    private static Color PriceNotEnough = UICtlGlobal.PriceNotEnough;
    UIButton _btnClose;
    ScrollViewButton _btnEveryDay;
    ScrollViewButton _btnAchievement;
    /// <summary>
    /// Current tab: 0 is the daily list, 1 the achievement list; SelectItem writes it and
    /// CardPropState reads it to mark the matching tab button.
    /// </summary>
    int selectState=0;

    Transform _scrollDay;
    Transform _scrollRectDay;
    RectTransform _scrollRectDayRT;
    GridLayoutGroup _scrollRectDayGrid;
    /// <summary>
    /// Daily rows keyed by the integer form of their configuration key; a row is cloned only the
    /// first time its key is seen and reused on later ShowIt calls.
    /// </summary>
    Dictionary<int, ScrollViewDayItem> _scrollViewDayItemDic = new Dictionary<int, ScrollViewDayItem>();
    /// <summary>
    /// Hidden template every daily row is cloned from; it stays a child of the content, which is
    /// why the height calculation subtracts one child.
    /// </summary>
    ScrollViewDayItem _scrollRectDayItem;

    Transform _scrollAchievement;
    Transform _scrollRectAchievement;
    RectTransform _scrollRectAchievementRT;
    GridLayoutGroup _scrollRectAchievementGrid;
    /// <summary>
    /// Achievement rows cached the same way as the daily rows; ScrollAchievementSort reorders
    /// exactly the rows held here.
    /// </summary>
    Dictionary<int, ScrollViewAchievementItem> _scrollViewAchievementItemDic = new Dictionary<int, ScrollViewAchievementItem>();
    ScrollViewAchievementItem _scrollRectAchievementItem;

    public override void CreateIt()
    {
        base.CreateIt();
        // Each AddComponent attaches a new component, so calling CreateIt again would put a second
        // component on each of these objects.
        _btnClose = transform.Find("BtnClose").gameObject.AddComponent<UIButton>();
        _btnClose.OnBindEventClick(OnButtonClick);

        _btnEveryDay = transform.Find("BtnEveryDay").gameObject.AddComponent<ScrollViewButton>();
        _btnEveryDay.CreateIt();
        _btnEveryDay.OnBindEventClick(OnButtonClick);
        _btnAchievement = transform.Find("BtnAchievement").gameObject.AddComponent<ScrollViewButton>();
        _btnAchievement.CreateIt();
        _btnAchievement.OnBindEventClick(OnButtonClick);

        _scrollDay = transform.Find("ScrollViewDay");
        _scrollRectDay = _scrollDay.Find("Viewport/Content");
        _scrollRectDayRT = _scrollRectDay.GetComponent<RectTransform>();
        _scrollRectDayGrid = _scrollRectDayRT.GetComponent<GridLayoutGroup>();

        // The template gets its row component before any cloning, so every Instantiate copy
        // already carries a ScrollViewDayItem; hiding the template keeps it from showing as a row
        // itself.
        _scrollRectDayItem = _scrollRectDay.Find("Item").gameObject.AddComponent<ScrollViewDayItem>();
        _scrollRectDayItem.gameObject.SetActive(false);

        _scrollAchievement = transform.Find("ScrollViewAchieve");
        _scrollRectAchievement = _scrollAchievement.Find("Viewport/Content");
        _scrollRectAchievementRT = _scrollRectAchievement.GetComponent<RectTransform>();
        _scrollRectAchievementGrid = _scrollRectAchievementRT.GetComponent<GridLayoutGroup>();

        _scrollRectAchievementItem = _scrollRectAchievement.Find("Item").gameObject.AddComponent<ScrollViewAchievementItem>();
        _scrollRectAchievementItem.gameObject.SetActive(false);
    }
    public override void ShowIt()
    {
        base.ShowIt();
        //每日任务
        foreach (var item in EnvUIAssistResource.UiTaskEveryDayItem)
        {
            ScrollViewDayItem _uiItem = null;
            // Configuration keys are strings; int.Parse throws on a key that is not a whole
            // number.
            if (!_scrollViewDayItemDic.ContainsKey(int.Parse(item.Key)))
            {
                GameObject _itemClone = GameObject.Instantiate(_scrollRectDayItem.gameObject);
                RectTransform _rtItem = _itemClone.GetComponent<RectTransform>();
                // SetParent keeps world position by default, so position, size and scale are reset
                // afterwards and the grid layout then places the row.
                _itemClone.transform.SetParent(_scrollRectDay);
                _itemClone.gameObject.SetActive(true);
                _rtItem.anchoredPosition3D = Vector3.zero;
                _rtItem.sizeDelta = Vector2.zero;
                _itemClone.transform.localScale = Vector3.one;

                _uiItem = _itemClone.GetComponent<ScrollViewDayItem>();
                _uiItem.CreateIt();
                // The row reports claim taps back to the panel through this delegate.
                _uiItem.onItemClick = new ScrollViewDayItem.ItemClick(ScrollViewDayItemClick);
                _scrollViewDayItemDic.Add(int.Parse(item.Key), _uiItem);
            }
            else
            {
                _uiItem = _scrollViewDayItemDic[int.Parse(item.Key)];
            }
            // Runs for new and cached rows alike, so every open redraws progress and claim state
            // from current player data.
            _uiItem.ShowIt(int.Parse(item.Key));
        }
        float offertY = _scrollRectDayGrid.spacing.y;
        float cellY=_scrollRectDayGrid.cellSize.y ;
        Vector2 rtSize = _scrollRectDayRT.sizeDelta;
        // Height counts every child except the hidden template, times cell height plus spacing,
        // plus top padding: a template and three rows with cell 100, spacing 10 and top padding 20
        // give (4 - 1) * 110 + 20 = 350. Only the y size changes.
        rtSize.y = (_scrollRectDayRT.childCount - 1) * (cellY + offertY) + _scrollRectDayGrid.padding.top;
        _scrollRectDayRT.sizeDelta = rtSize;


        //成就任务
        foreach (var item in EnvUIAssistResource.UITaskAchievementItem)
        {
            ScrollViewAchievementItem _uiItem = null;
            if (!_scrollViewAchievementItemDic.ContainsKey(int.Parse(item.Key)))
            {
                GameObject _itemClone = GameObject.Instantiate(_scrollRectAchievementItem.gameObject);
                RectTransform _rtItem = _itemClone.GetComponent<RectTransform>();
                _itemClone.transform.SetParent(_scrollRectAchievement);
                _itemClone.gameObject.SetActive(true);
                _rtItem.anchoredPosition3D = Vector3.zero;
                _rtItem.sizeDelta = Vector2.zero;
                _itemClone.transform.localScale = Vector3.one;

                _uiItem = _itemClone.GetComponent<ScrollViewAchievementItem>();
                _uiItem.CreateIt();
                _uiItem.onItemClick = new ScrollViewAchievementItem.ItemClick(ScrollViewAchievementItemClick);
                _scrollViewAchievementItemDic.Add(int.Parse(item.Key), _uiItem);
            }
            else
            {
                _uiItem = _scrollViewAchievementItemDic[int.Parse(item.Key)];
            }
            // As with daily rows, cached and new rows are both redrawn here.
            _uiItem.ShowIt(int.Parse(item.Key));
        }
        float offertY2 = _scrollRectAchievementGrid.spacing.y;
        float cellY2 = _scrollRectAchievementGrid.cellSize.y;
        Vector2 rtSize2 = _scrollRectAchievementRT.sizeDelta;
        // Same sizing as the daily list, using the achievement grid's own cell size, spacing and
        // padding.
        rtSize2.y = (_scrollRectAchievementRT.childCount - 1) * (cellY2 + offertY2) + _scrollRectAchievementGrid.padding.top;
        _scrollRectAchievementRT.sizeDelta = rtSize2;

        // Every open starts on the daily tab; because this leaves the achievement list hidden, the
        // next switch to it triggers a sort.
        SelectItem(0);
        CardPropState();
    }
    void OnButtonClick(GameObject go)
    {
        // The three buttons share this handler, so clicks are routed by the object that sent them.
        if (go.Equals(_btnClose.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            HideIt();
        }
        else if (go.Equals(_btnEveryDay.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            // SelectItem stores selectState before CardPropState reads it to mark the tab button,
            // so these calls must stay in this order.
            SelectItem(0);
            CardPropState();
        }
        else if (go.Equals(_btnAchievement.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1", false);
            SelectItem(1);
            CardPropState();
        }
    }
    void SelectItem(int state)
    {
        selectState = state;
        switch (selectState)
        {
            case 0:
                // The activeSelf checks skip SetActive when the object is already in the wanted
                // state.
                if (!_scrollDay.gameObject.activeSelf)
                {
                    _scrollDay.gameObject.SetActive(true);
                }
                if (_scrollAchievement.gameObject.activeSelf)
                {
                    _scrollAchievement.gameObject.SetActive(false);
                }
                break;
            case 1:
                if (_scrollDay.gameObject.activeSelf)
                {
                    _scrollDay.gameObject.SetActive(false);
                }
                if (!_scrollAchievement.gameObject.activeSelf)
                {
                    // Sorting happens only when the achievement list goes from hidden to shown, so
                    // tapping the already active tab does not reorder it.
                    ScrollAchievementSort();
                    _scrollAchievement.gameObject.SetActive(true);
                }
                break;
            // Any other value is still stored in selectState but leaves both lists as they were.
            default:
                break;
        }
    }
    void CardPropState()
    {
        // Marks the selected tab by showing its button's child image and hiding the other
        // button's.
        switch (selectState)
        {
            case 0:
                _btnEveryDay.ShowIt();
                _btnAchievement.HideIt();
                break;
            case 1:
                _btnEveryDay.HideIt();
                _btnAchievement.ShowIt();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Moves unclaimed achievement rows above claimed ones: GetState returns 0 for a claimed row,
    /// which goes into the second list, and any other state into the first.
    /// </summary>
    void ScrollAchievementSort()
    {
        List<ScrollViewAchievementItem> listEnough = new List<ScrollViewAchievementItem>();//已完成
        List<ScrollViewAchievementItem> listNoEnough = new List<ScrollViewAchievementItem>();//未完成

        foreach (var item in _scrollViewAchievementItemDic)
        {
            if (item.Value.GetState() == 0)
            {
                listNoEnough.Add(item.Value);
            }
            else
            {
                listEnough.Add(item.Value);
            }
        }

        List<ScrollViewAchievementItem> listAll = new List<ScrollViewAchievementItem>();
        listAll.AddRange(listEnough);
        listAll.AddRange(listNoEnough);

        // Calling SetAsLastSibling in list order leaves these rows as the last children in exactly
        // listAll's order, which the grid layout follows; within each group the order is the
        // dictionary's enumeration order, and the template is not moved.
        for (int i = 0; i < listAll.Count; i++)
        {
            listAll[i].transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// state is the row's currency state: 1 pays gold, 2 diamonds, and 0 marks a claimed row, which
    /// falls to default and pays nothing. enought false, the target not reached, also pays nothing.
    /// </summary>
    void ScrollViewDayItemClick(int index, int state, ulong price, bool enought)
    {
        UIManagerCtl.Instance.PlayAudio("button1", false);
        switch (state)
        {
            case 1:
                if (enought)
                {
                    // The clicked task's claimed flag is set before the payout, and ShowIt then
                    // rereads it so the row switches to its claimed look and a second tap pays
                    // nothing.
                    SetDayGet(index);
                    MusicPlayerDataAssist.AddGold(price);
                    _scrollViewDayItemDic[index].ShowIt(index);
                }
                break;
            case 2:
                if (enought)
                {
                    SetDayGet(index);
                    MusicPlayerDataAssist.AddDiamond(price);
                    _scrollViewDayItemDic[index].ShowIt(index);
                }
                break;
            default:
                break;
        }
    }
    // Task 1 is the merge task and task 2 the ad task, whichever currency each pays.
    void SetDayGet(int index)
    {
        // Every index other than 1 sets the ad flag.
        if (index == 1)
        {
            MusicPlayerDataAssist.SetMergeGet(1);
        }
        else
        {
            MusicPlayerDataAssist.SetAdGet(1);
        }
    }
    /// <summary>
    /// Unlike the daily handler this does not check state; a claimed row cannot pay twice only
    /// because its ShowIt leaves _enought false.
    /// </summary>
    void ScrollViewAchievementItemClick(int index, int state, ulong price, bool enought)
    {
        UIManagerCtl.Instance.PlayAudio("button1", false);
        if (enought)
        {
            // The reward record is written before the payout and redraw, so ShowIt reads the row
            // as claimed and the sort then moves it below the unclaimed rows.
            MusicPlayerDataAssist.CardGameRewardRecord(index);
            MusicPlayerDataAssist.AddDiamond(price);
            _scrollViewAchievementItemDic[index].ShowIt(index);
            ScrollAchievementSort();
        }
    }

    /// <summary>
    /// One daily task row: reads the player's progress for its task, decides whether it is claimed,
    /// claimable or in progress, and caches index, currency state, price and claimable flag so a
    /// tap on its button can report them.
    /// </summary>
    private class ScrollViewDayItem : MonoBehaviour
    {
        Image _imageItem;
        Image _progress;
        Text _txtProgress;

        ItemButton _itemButton;

        /// <summary>
        /// Values from the last ShowIt; _state is 0 claimed, 1 gold or 2 diamond, and _price stays
        /// 0 for a claimed row.
        /// </summary>
        int _index = 0;
        int _state = 0;
        ulong _price = 0;
        bool _enought = false;
        public ItemClick onItemClick;
        string _imagePath = string.Empty;
        /// <summary>
        /// Must run before ShowIt, which uses every field found here.
        /// </summary>
        public void CreateIt()
        {
            _imageItem = transform.Find("ImageItem").GetComponent<Image>();
            _progress = transform.Find("Progress").GetComponent<Image>();
            _txtProgress = transform.Find("ProgressTxt").GetComponent<Text>();
           
            _itemButton = transform.Find("BtnGet").gameObject.AddComponent<ItemButton>();
            _itemButton.CreateIt();
            _itemButton.onBtnItemClick = new ItemButton.BtnItemClick(SendButtonClick);
        }
        public void ShowIt(int index)
        {

            int targetCount = 0;//目标数
            int readCount = 0;//当前数
            int isGet = 0;//是否领取
            // Reset on each call so a row that has become claimed reports _enought false and price
            // 0 on its next tap.
            _enought = false;
            _index = index;
            _price = 0;
            // Index 1 reads merge progress and 2 ad progress; any other index leaves count and
            // claimed flag at 0, so the row shows unclaimed with no progress.
            switch (_index)
            {
                case 1:
                    readCount = MusicPlayerData.Instance.mergeCount;
                    isGet = MusicPlayerData.Instance.mergeGet;
                    break;
                case 2:
                    readCount = MusicPlayerData.Instance.AdCount;
                    isGet = MusicPlayerData.Instance.AdGet;
                    break;
                default:
                    break;
            }
            // Throws if the table has no entry for this index or its TargetCount is not a whole
            // number.
            targetCount = int.Parse(EnvUIAssistResource.UiTaskEveryDayItem[_index.ToString()].TargetCount);
            // A claimed row shows full progress whatever the current count.
            if (isGet == 1)
            {
                _state = 0;
                _txtProgress.text = "(" + targetCount.ToString() + "/" + targetCount.ToString() + ")";
                _progress.fillAmount = 1f;
            }
            else
            {
                if (readCount >= targetCount)
                {
                    _enought = true;
                }
                else
                {
                    _enought = false;
                }
                // A positive Gold value makes the reward gold; otherwise the Diamond value is
                // used, and ulong.Parse throws if it is negative or not a number.
                if (int.Parse(EnvUIAssistResource.UiTaskEveryDayItem[_index.ToString()].Gold) > 0)
                {
                    _state = 1;
                    _price = ulong.Parse(EnvUIAssistResource.UiTaskEveryDayItem[_index.ToString()].Gold);
                }
                else
                {
                    _state = 2;
                    _price = ulong.Parse(EnvUIAssistResource.UiTaskEveryDayItem[_index.ToString()].Diamond);
                }
                // Progress is capped at the target: with target 5, a count of 7 shows (5/5) and a
                // full bar, while a count of 2 shows (2/5) and a fill of 0.4.
                _txtProgress.text = "(" + (_enought ? targetCount : readCount).ToString() + "/" + targetCount.ToString() + ")";
                _progress.fillAmount = 1f * (_enought ? targetCount : readCount) / targetCount;
            }
            // The button gets the claimable flag as 1 or 0.
            _itemButton.ShowIt(_state,_price, _enought?1:0);

            // The sprite is fetched only when the configured path differs from the one last
            // loaded, so repeated redraws reuse it.
            if (!_imagePath.Equals(EnvUIAssistResource.UiTaskEveryDayItem[_index.ToString()].Path))
            {
                _imagePath = EnvUIAssistResource.UiTaskEveryDayItem[_index.ToString()].Path;
                _imageItem.overrideSprite = EnvGameResLoad.GetSprite(_imagePath);
            }
        }

        /// <summary>
        /// Called by the row's button; forwards the values cached by the last ShowIt, so the panel
        /// acts on the state the row displays.
        /// </summary>
        void SendButtonClick()
        {
            if (onItemClick != null)
            {
                onItemClick(_index,_state,_price,_enought);
            }
        }

        /// <summary>
        /// Claim button of a daily row: shows a claimed marker, a gold price or a diamond price,
        /// tints the shown price icon by whether the target is reached, and forwards its own clicks
        /// to the row.
        /// </summary>
        private class ItemButton : MonoBehaviour 
        {
            UIButton _btnClick;

            Transform _hadIt;
            Transform _gold;
            Transform _diamond;
            Image _imgGold;
            Image _imgDiamond;
            Text _txtGold;
            Text _txtDiamond;

            public BtnItemClick onBtnItemClick;
            public void CreateIt()
            {
                // The UIButton sits on this object itself, which is why the click handler compares
                // against this object.
                _btnClick = this.gameObject.AddComponent<UIButton>();
                _btnClick.OnBindEventClick(OnButtonClick);


                _hadIt = this.transform.Find("HadIt");
                _gold = this.transform.Find("Gold");
                _diamond = this.transform.Find("Diamond");
                _imgGold = _gold.Find("Image").GetComponent<Image>();
                _imgDiamond = _diamond.Find("Image").GetComponent<Image>();
                _txtGold = _gold.Find("Txt").GetComponent<Text>();
                _txtDiamond = _diamond.Find("Txt").GetComponent<Text>();

                // Each icon gets its own material instance, so setting _FixedColor on one button
                // tints only that icon and not every image sharing a material.
                _imgGold.material = new Material(Shader.Find("Custom/UIColor"));
                _imgDiamond.material = new Material(Shader.Find("Custom/UIColor"));
            }
            /// <summary>
            /// state 0 shows the claimed marker, 1 the gold price, 2 the diamond price; enough 0
            /// tints the visible price as not enough, anything else as enough.
            /// </summary>
            public void ShowIt(int state, ulong price, int enough)
            {
                switch (state)
                {
                    case 0:
                        if (!_hadIt.gameObject.activeSelf)
                        {
                            _hadIt.gameObject.SetActive(true);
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
                        if (_hadIt.gameObject.activeSelf)
                        {
                            _hadIt.gameObject.SetActive(false);
                        }
                        if (!_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(true);
                        }
                        if (_diamond.gameObject.activeSelf)
                        {
                            _diamond.gameObject.SetActive(false);
                        }
                        _txtGold.text = MusicPlayerDataAssist.ChangeBigNumToKMB(price);
                        break;
                    case 2:
                        if (_hadIt.gameObject.activeSelf)
                        {
                            _hadIt.gameObject.SetActive(false);
                        }
                        if (_gold.gameObject.activeSelf)
                        {
                            _gold.gameObject.SetActive(false);
                        }
                        if (!_diamond.gameObject.activeSelf)
                        {
                            _diamond.gameObject.SetActive(true);
                        }
                        _txtDiamond.text = MusicPlayerDataAssist.ChangeBigNumToKMB(price);
                        break;
                    default:
                        break;
                }
                // The tint runs after the switch and only touches the icon left active, so a
                // claimed button, with neither icon shown, keeps whatever tint it had.
                if (enough == 0)
                {
                    if (_gold.gameObject.activeSelf)
                    {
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
            void OnButtonClick(GameObject go)
            {
                // Only clicks from this button's own object are forwarded to the row.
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
        public delegate void ItemClick(int index, int state, ulong price,bool enought);
    }

    /// <summary>
    /// One achievement row: like the daily row, but progress comes from the card game record for
    /// the configured Level, the claimed flag from the reward record for this index, and the reward
    /// is always diamonds; it also shows a name and description.
    /// </summary>
    private class ScrollViewAchievementItem : MonoBehaviour
    {
        Image _imageItem;
        Image _progress;
        Text _txtProgress;
        Text _txtName;
        Text _txtInfo;

        ItemButton _itemButton;

        /// <summary>
        /// _state is 0 when claimed and 1 otherwise; the panel's sort reads it through GetState.
        /// </summary>
        int _index = 0;
        int _state = 0;
        ulong _price = 0;
        bool _enought = false;
        public ItemClick onItemClick;
        string _imagePath = string.Empty;
        public void CreateIt()
        {
            _imageItem = transform.Find("ImageItem").GetComponent<Image>();
            _progress = transform.Find("Progress").GetComponent<Image>();
            _txtProgress = transform.Find("ProgressTxt").GetComponent<Text>();
            _txtName= transform.Find("Name").GetComponent<Text>();
            _txtInfo= transform.Find("Info").GetComponent<Text>();

            _itemButton = transform.Find("BtnGet").gameObject.AddComponent<ItemButton>();
            _itemButton.CreateIt();
            _itemButton.onBtnItemClick = new ItemButton.BtnItemClick(SendButtonClick);
        }
        public void ShowIt(int index)
        {

            int targetCount = 0;//目标数
            int readCount = 0;//当前数
            int isGet = 0;//是否领取
            _enought = false;
            _index = index;
            _price = 0;

            // Progress is looked up by the entry's Level, but the claimed flag by the row's own
            // index.
            readCount = MusicPlayerDataAssist.GetCardGameHadRecord(int.Parse(EnvUIAssistResource.UITaskAchievementItem[_index.ToString()].Level));
            isGet = MusicPlayerDataAssist.GetCardGameRewardRecord(_index);

            targetCount = int.Parse(EnvUIAssistResource.UITaskAchievementItem[_index.ToString()].TargetCount);
            if (isGet == 1)
            {
                _state = 0;
                _txtProgress.text = "(" + targetCount.ToString() + "/" + targetCount.ToString() + ")";
                _progress.fillAmount = 1f;
            }
            else
            {
                if (readCount >= targetCount)
                {
                    _enought = true;
                }
                else
                {
                    _enought = false;
                }

                // Unclaimed rows are always state 1, the diamond price, whether or not the target
                // is reached.
                _state = 1;
                _price = ulong.Parse(EnvUIAssistResource.UITaskAchievementItem[_index.ToString()].Diamond);

                _txtProgress.text = "(" + (_enought ? targetCount : readCount).ToString() + "/" + targetCount.ToString() + ")";
                // Same capping as the daily row: a count of 3 with target 10 gives (3/10) and a
                // fill of 0.3.
                _progress.fillAmount = 1f * (_enought ? targetCount : readCount) / targetCount;
            }
            _itemButton.ShowIt(_state, _price, _enought ? 1 : 0);

            if (!_imagePath.Equals(EnvUIAssistResource.UITaskAchievementItem[_index.ToString()].Path))
            {
                _imagePath = EnvUIAssistResource.UITaskAchievementItem[_index.ToString()].Path;
                _imageItem.overrideSprite = EnvGameResLoad.GetSprite(_imagePath);
            }

            // Name and description are written on every call, unlike the sprite.
            _txtName.text= EnvUIAssistResource.UITaskAchievementItem[_index.ToString()].Name;
            _txtInfo.text= EnvUIAssistResource.UITaskAchievementItem[_index.ToString()].AchievementInfo;
        }

        /// <summary>
        /// Reflects the last ShowIt; before any ShowIt the field's initial 0 is returned.
        /// </summary>
        public int GetState()
        {
            return _state;
        }

        void SendButtonClick()
        {
            if (onItemClick != null)
            {
                onItemClick(_index, _state, _price, _enought);
            }
        }

        /// <summary>
        /// Achievement claim button: the daily button without the gold option.
        /// </summary>
        private class ItemButton : MonoBehaviour
        {
            UIButton _btnClick;

            Transform _hadIt;
            Transform _diamond;
            Image _imgDiamond;
            Text _txtDiamond;

            public BtnItemClick onBtnItemClick;
            public void CreateIt()
            {
                _btnClick = this.gameObject.AddComponent<UIButton>();
                _btnClick.OnBindEventClick(OnButtonClick);

                _hadIt = this.transform.Find("HadIt");
                _diamond = this.transform.Find("Diamond");
                _imgDiamond = _diamond.Find("Image").GetComponent<Image>();
                _txtDiamond = _diamond.Find("Txt").GetComponent<Text>();

                // Own material instance, as in the daily button, so the tint stays on this icon.
                _imgDiamond.material = new Material(Shader.Find("Custom/UIColor"));
            }
            /// <summary>
            /// state 0 shows the claimed marker and 1 the diamond price; the tint follows enough as
            /// in the daily button.
            /// </summary>
            public void ShowIt(int state, ulong price, int enough)
            {
                switch (state)
                {
                    case 0:
                        if (!_hadIt.gameObject.activeSelf)
                        {
                            _hadIt.gameObject.SetActive(true);
                        }
                        if (_diamond.gameObject.activeSelf)
                        {
                            _diamond.gameObject.SetActive(false);
                        }
                        break;
                    case 1:
                        if (_hadIt.gameObject.activeSelf)
                        {
                            _hadIt.gameObject.SetActive(false);
                        }
                        if (!_diamond.gameObject.activeSelf)
                        {
                            _diamond.gameObject.SetActive(true);
                        }
                        _txtDiamond.text = MusicPlayerDataAssist.ChangeBigNumToKMB(price);
                        break;
                    default:
                        break;
                }
                // Only the diamond icon is tinted, and only while it is shown.
                if (enough == 0)
                {

                    if (_diamond.gameObject.activeSelf)
                    {
                        _imgDiamond.material.SetColor("_FixedColor", PriceNotEnough);
                    }
                }
                else
                {
                    if (_diamond.gameObject.activeSelf)
                    {
                        _imgDiamond.material.SetColor("_FixedColor", PriceEnough);
                    }
                }

            }
            void OnButtonClick(GameObject go)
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
        public delegate void ItemClick(int index, int state, ulong price, bool enought);
    }

    /// <summary>
    /// Tab button whose child Image marks the selected tab; CreateIt must run before ShowIt or
    /// HideIt, which use the child it finds.
    /// </summary>
    private class ScrollViewButton : UIButton
    {
        Transform _childTf;
        public void CreateIt()
        {
            _childTf = this.transform.Find("Image");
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
}
