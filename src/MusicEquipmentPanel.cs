/*
 * Builds an equipment selection panel with two tabs, a tank tab backed by the UiEquipmentCardItem
 * table and a bullet tab backed by UiEquipmentBulletItem, each a stepped carousel of prefab items.
 * CreateIt attaches the nested behaviours to named children and caches their parts, so it must run
 * before any ShowIt. Showing the panel or pressing a tab rotates that tab's item list so the
 * current selection lands in slot 0, and the Left and Right buttons step every item together. Each
 * tab's get button shows a state number worked out from player data, ownership, diamonds and
 * ADButton(). Clicking it applies the choice, buys it with diamonds, or stores the index in a
 * static field and sends a notification, and BuySuccessCard or BuySuccessBullet later read that
 * stored index back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Panel root: owns the close button, the two tab buttons and the two tab bodies, and uses
/// selectState to keep exactly one tab body active.
/// </summary>
public class MusicEquipmentPanel : UIBase
{
    /// <summary>
    /// Tab button whose "Image" child marks the active tab; CreateIt must run before ShowIt or
    /// HideIt, because both dereference the cached child.
    /// </summary>
    private class ScrollViewButton : UIButton
    {
        private Transform _childTf;

        public ScrollViewButton()
        {
        }

        public void CreateIt()
        {
            _childTf = this.transform.Find("Image");
        }

        public void ShowIt()
        {
            // The activeSelf checks here and throughout the file only call SetActive when the
            // visibility actually changes.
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

    /// <summary>
    /// Tank tab body: builds one scroll item per card table entry, rotates them on ShowIt, and
    /// drives the get button from _state.
    /// </summary>
    private class ScollViewTankItem : MonoBehaviour, IMusicEquipmentTarget
    {
        private UIButton _btnLeft;
        private UIButton _btnRight;
        private ItemButton _btnGet;
        /// <summary>
        /// Get-button state set by UpGetState: 0 current selection, 1 owned, 2 ad trial, 3 locked;
        /// OnItemStateClick acts only on 1 and 2.
        /// </summary>
        private Int32 _state;
        /// <summary>
        /// Zero-based id from the last SelectTargetID call; table keys are this value plus one.
        /// </summary>
        private Int32 _selectIndex;
        private Transform _scrollNode;
        private Text _txtName;
        private Image _imgProgress;
        /// <summary>
        /// Scroll items in the order the card table enumerates; ShowIt indexes this list directly
        /// by id.
        /// </summary>
        private List<MusicEquipmentScrollItem> _listScrollItem;

        public ScollViewTankItem()
        {
        }

        public void CreateIt()
        {
            // Left and Right share one handler, which tells them apart by comparing the clicked
            // GameObject.
            _btnLeft = this.transform.Find("Left").gameObject.AddComponent<UIButton>();
            _btnLeft.OnBindEventClick(OnButtonClick);
            _btnRight = this.transform.Find("Right").gameObject.AddComponent<UIButton>();
            _btnRight.OnBindEventClick(OnButtonClick);
            _btnGet = this.transform.Find("BtnGet").gameObject.AddComponent<ItemButton>();
            _btnGet.CreateIt();
            // ItemButton raises this delegate only for clicks on its own GameObject.
            _btnGet.onBtnItemClick = OnItemStateClick;
            _scrollNode = this.transform.Find("ScrollNode");
            _txtName = this.transform.Find("Name").GetComponent<Text>();
            _imgProgress = this.transform.Find("Progress").GetComponent<Image>();
            // The null check builds the prefab instances once per component, even if CreateIt runs
            // again.
            if (null == _listScrollItem)
            {
                _listScrollItem = new List<MusicEquipmentScrollItem>();
                foreach (var item in EnvUIAssistResource.UiEquipmentCardItem)
                {
                    // Loads each entry's prefab by its Path and parents it under ScrollNode, then
                    // resets its layout below.
                    var obj = Instantiate(Resources.Load(item.Value.Path), _scrollNode, true) as GameObject;
                    var rect = obj.GetComponent<RectTransform>();
                    rect.anchoredPosition3D = Vector3.zero;
                    // A zero sizeDelta makes the rect exactly the area spanned by its anchors, so
                    // the item sizes itself to ScrollNode's anchoring rather than the prefab's own
                    // size.
                    rect.sizeDelta = Vector2.zero;
                    obj.transform.localScale = Vector3.one;
                    var mesi = obj.GetComponent<MusicEquipmentScrollItem>();
                    // Turns the string key into a zero-based id, for example key "3" gives 2; the
                    // second argument is 0 here and 1 in the bullet list, which tells the two
                    // lists apart.
                    mesi.CreateIt(Int32.Parse(item.Key) - 1, 0);
                    _listScrollItem.Add(mesi);
                }
            }
        }

        /// <summary>
        /// Rotates the list so the shown id comes first and hands every item its slot. For example,
        /// with 5 items and showID 2 the order is 2,3,4,0,1 in slots 0 to 4. showID must be between
        /// 0 and Count-1, or one of the loops indexes out of range.
        /// </summary>
        public void ShowIt(Int32 selectID, Int32 selectTempID)
        {
            // A selectTempID of -1 means no temporary selection, so the saved selection is used.
            Int32 showID = (selectTempID == -1) ? selectID : selectTempID;
            List<MusicEquipmentScrollItem> newList = new List<MusicEquipmentScrollItem>();
            for (var i = showID; i < _listScrollItem.Count; i++)
            {
                newList.Add(_listScrollItem[i]);
            }
            for (var i = 0; i < showID; i++)
            {
                newList.Add(_listScrollItem[i]);
            }
            for (var i = 0; i < newList.Count; i++)
            {
                // Passes this tab as the IMusicEquipmentTarget, with true marking the tank list
                // (the bullet tab passes false).
                newList[i].ShowIt(this, i, true);
            }
        }

        private void OnButtonClick(GameObject go)
        {
            if (go.Equals(_btnLeft.gameObject))
            {
                UIManagerCtl.Instance.PlayAudio("button1");
                // Every item is stepped, so the whole carousel shifts by one position together.
                foreach (var item in _listScrollItem)
                {
                    item.Left();
                }
            }
            else if (go.Equals(_btnRight.gameObject))
            {
                UIManagerCtl.Instance.PlayAudio("button1");
                foreach (var item in _listScrollItem)
                {
                    item.Right();
                }
            }
        }

        /// <summary>
        /// Acts on the state cached by the last UpGetState. State 1 applies the card for real and
        /// closes the panel. State 2 keeps the index in the static selectCardIndex for
        /// BuySuccessCard and posts notification "3". States 0 and 3 only play the click sound.
        /// </summary>
        private void OnItemStateClick()
        {
            UIManagerCtl.Instance.PlayAudio("button1");
            //1 已经拥有
            //2 看广告试用
            if (_state == 1)
            {
                //使用
                EnvSectionAssist.RefreshPlayer(_selectIndex);
                // Closes the panel through the manager's lookup by name rather than through this
                // nested object.
                UIManagerCtl.Instance.GetPanel("MusicEquipmentPanel").HideIt();
            }
            else if (_state == 2)
            {
                //获得Card
                MusicEquipmentPanel.selectCardIndex = _selectIndex;
                //有广告
                SystemAndroidCaller.Instance.MessageNotification("3");
            }
        }

        /// <summary>
        /// Refreshes the footer for a zero-based id: name text, arrow visibility, get-button state
        /// and power bar, all read from the table entry keyed index+1.
        /// </summary>
        public void SelectTargetID(Int32 index)
        {
            _selectIndex = index;
            // Builds the string key, for example index 0 gives key "1", which matches the key-1
            // mapping used in CreateIt.
            _txtName.text = EnvUIAssistResource.UiEquipmentCardItem[(index + 1) + string.Empty].Name;
            UpLeftRightState(index);
            UpGetState(index);
            // The bar fill is Power divided by MaxPower as parsed floats, for example "30" and
            // "100" give 0.3.
            _imgProgress.fillAmount = Single.Parse(EnvUIAssistResource.UiEquipmentCardItem[(index + 1) + string.Empty].Power) / Single.Parse(EnvUIAssistResource.UiEquipmentCardItem[(index + 1) + string.Empty].MaxPower);
        }

        /// <summary>
        /// Shows both arrows, then hides Right at the first id and Left at the last id, so the
        /// arrows mirror the carousel ends.
        /// </summary>
        private void UpLeftRightState(Int32 index)
        {
            if (!_btnLeft.gameObject.activeSelf)
            {
                _btnLeft.gameObject.SetActive(true);
            }
            if (!_btnRight.gameObject.activeSelf)
            {
                _btnRight.gameObject.SetActive(true);
            }
            if (index == 0)
            {
                if (_btnRight.gameObject.activeSelf)
                {
                    _btnRight.gameObject.SetActive(false);
                }
            }
            else if (index == (_listScrollItem.Count - 1))
            {
                if (_btnLeft.gameObject.activeSelf)
                {
                    _btnLeft.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Picks the first matching state. For example, with cardGameRoleLevel 2 and id 5 not
        /// selected, ids 0 and 1 are owned (1), ids 2 to 4 are ad-trial (2) when ADButton() is 1,
        /// and id 5 and above are locked (3).
        /// </summary>
        private void UpGetState(Int32 index)
        {
            // The id counts as current when it matches the saved selectRole and no temporary id is
            // set, or when it matches the temporary id.
            if((MusicPlayerData.Instance.selectRole == index && MusicPlayerRunControllerShareData.GetSelectId() == -1) || MusicPlayerRunControllerShareData.GetSelectId() == index)
            {
                //已经拥有
                _state = 0;
                _btnGet.ShowIt(_state);
            }
            else if(MusicPlayerData.Instance.cardGameRoleLevel > index)
            {
                //直接拥有
                _state = 1;
                _btnGet.ShowIt(_state);
            }
            else if(MusicPlayerData.Instance.cardGameRoleLevel + 3 > index && SystemAndroidCaller.Instance.ADButton() == 1)
            {
                //看广告试用
                _state = 2;
                _btnGet.ShowIt(_state);
            }
            else if(MusicPlayerData.Instance.cardGameRoleLevel + 3 > index && SystemAndroidCaller.Instance.ADButton() == 0)
            {
                // Within the trial range but with ADButton() returning 0, the item is shown the
                // same as locked.
                _state = 3;
                _btnGet.ShowIt(_state);
            }
            else
            {
                //锁住
                _state = 3;
                _btnGet.ShowIt(_state);
            }
        }

        /// <summary>
        /// Tank get button: four child overlays, one per state 0 to 3, with a UIButton on the same
        /// object that forwards clicks to onBtnItemClick.
        /// </summary>
        private class ItemButton : MonoBehaviour
        {
            private Transform _inUse;
            private Transform _canUse;
            private Transform _tryIt;
            private Transform _lockIt;
            private UIButton _btnState;
            /// <summary>
            /// Left null until the owning tab assigns it; a click with no handler does nothing.
            /// </summary>
            public BtnItemClick onBtnItemClick;

            public ItemButton()
            {
            }

            public void CreateIt()
            {
                _inUse = this.transform.Find("InUse");
                _canUse = this.transform.Find("CanUse");
                _tryIt = this.transform.Find("TryIt");
                _lockIt = this.transform.Find("LockIt");
                _btnState = this.transform.gameObject.AddComponent<UIButton>();
                _btnState.OnBindEventClick(OnButtonClick);
            }

            /// <summary>
            /// Each case leaves exactly one overlay active: 0 InUse, 1 CanUse, 2 TryIt, 3 LockIt.
            /// Any other value leaves the overlays unchanged.
            /// </summary>
            public void ShowIt(Int32 state)
            {
                switch (state)
                {
                    case 0:
                        if (!_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(true);
                        }
                        if (_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(false);
                        }
                        if (_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(false);
                        }
                        if (_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(false);
                        }
                        break;
                    case 1:
                        if (_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(false);
                        }
                        if (!_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(true);
                        }
                        if (_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(false);
                        }
                        if (_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(false);
                        }
                        break;
                    case 2:
                        if (_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(false);
                        }
                        if (_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(false);
                        }
                        if (!_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(true);
                        }
                        if (_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(false);
                        }
                        break;
                    case 3:
                        if (_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(false);
                        }
                        if (_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(false);
                        }
                        if (_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(false);
                        }
                        if (!_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(true);
                        }
                        break;
                }
            }
            private void OnButtonClick(GameObject go)
            {
                if (go.Equals(_btnState.gameObject))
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

    /// <summary>
    /// Bullet tab body: works like the tank tab, but ownership comes from MusicPlayerDataAssist and
    /// it adds a diamond-purchase state 4 with a price display.
    /// </summary>
    private class ScrollViewBulletItem : MonoBehaviour, IMusicEquipmentTarget
    {
        private UIButton _btnLeft;
        private UIButton _btnRight;
        private ItemButton _btnGet;
        /// <summary>
        /// Get-button state: 0 current, 1 owned, 2 ad trial, 3 locked, 4 purchasable with diamonds.
        /// </summary>
        private Int32 _state;
        private Int32 _selectIndex;
        private Transform _scrollNode;
        private Text _txtName;
        /// <summary>
        /// Price node, visible only in states 2 and 4; _txtDiamond under it shows the entry's Price
        /// string.
        /// </summary>
        private Transform _diamondTf;
        private Text _txtDiamond;
        private List<MusicEquipmentScrollItem> _listScrollItem;

        public ScrollViewBulletItem()
        {
        }

        public void CreateIt()
        {
            _btnLeft = this.transform.Find("Left").gameObject.AddComponent<UIButton>();
            _btnLeft.OnBindEventClick(OnButtonClick);
            _btnRight = this.transform.Find("Right").gameObject.AddComponent<UIButton>();
            _btnRight.OnBindEventClick(OnButtonClick);
            _btnGet = this.transform.Find("BtnGet").gameObject.AddComponent<ItemButton>();
            _btnGet.CreateIt();
            _btnGet.onBtnItemClick = OnItemStateClick;
            _scrollNode = this.transform.Find("ScrollNode");
            _txtName = this.transform.Find("Name").GetComponent<Text>();
            _diamondTf = this.transform.Find("Diamond");
            _txtDiamond = _diamondTf.Find("Txt").GetComponent<Text>();
            if (null == _listScrollItem)
            {
                _listScrollItem = new List<MusicEquipmentScrollItem>();
                foreach (var item in EnvUIAssistResource.UiEquipmentBulletItem)
                {
                    var obj = Instantiate(Resources.Load(item.Value.Path), _scrollNode, true) as GameObject;
                    var rect = obj.GetComponent<RectTransform>();
                    rect.anchoredPosition3D = Vector3.zero;
                    rect.sizeDelta = Vector2.zero;
                    obj.transform.localScale = Vector3.one;
                    var mesi = obj.GetComponent<MusicEquipmentScrollItem>();
                    // The 1 marks this as the bullet list, where the card list passes 0.
                    mesi.CreateIt(Int32.Parse(item.Key) - 1, 1);
                    _listScrollItem.Add(mesi);
                }
            }
        }

        /// <summary>
        /// Same rotation as the tank tab, using the saved and temporary assist ids; showID must lie
        /// between 0 and Count-1.
        /// </summary>
        public void ShowIt(Int32 selectID, Int32 selectTempID)
        {
            Int32 showID = (selectTempID == -1) ? selectID : selectTempID;
            List<MusicEquipmentScrollItem> newList = new List<MusicEquipmentScrollItem>();
            for (var i = showID; i < _listScrollItem.Count; i++)
            {
                newList.Add(_listScrollItem[i]);
            }
            for (var i = 0; i < showID; i++)
            {
                newList.Add(_listScrollItem[i]);
            }
            for (var i = 0; i < newList.Count; i++)
            {
                // false marks the bullet list when the item's ShowIt is called.
                newList[i].ShowIt(this, i, false);
            }
        }

        private void OnButtonClick(GameObject go)
        {
            if (go.Equals(_btnLeft.gameObject))
            {
                UIManagerCtl.Instance.PlayAudio("button1");
                foreach (var item in _listScrollItem)
                {
                    item.Left();
                }
            }
            else if (go.Equals(_btnRight.gameObject))
            {
                UIManagerCtl.Instance.PlayAudio("button1");
                foreach (var item in _listScrollItem)
                {
                    item.Right();
                }
            }
        }

        /// <summary>
        /// State 1 applies the assist and closes the panel. State 2 stores the index in the static
        /// selectBulletIndex for BuySuccessBullet and posts notification "4". State 4 buys with
        /// diamonds. States 0 and 3 only play the sound.
        /// </summary>
        private void OnItemStateClick()
        {
            UIManagerCtl.Instance.PlayAudio("button1");
            //1 已经拥有
            //2 看广告试用
            //4 花钻购买
            if (_state == 1)
            {
                //使用
                EnvSectionAssist.RefreshPlayerAssist(_selectIndex);
                // Closes the panel through the manager's lookup by name.
                UIManagerCtl.Instance.GetPanel("MusicEquipmentPanel").HideIt();
            }
            else if (_state == 2)
            {
                //看广告试用
                //获得Assist
                MusicEquipmentPanel.selectBulletIndex = _selectIndex;
                //有广告
                SystemAndroidCaller.Instance.MessageNotification("4");
            }
            else if (_state == 4)
            {
                //花钻购买
                _state = 1;
                // Switches to owned locally without rerunning UpGetState, so a second click on
                // this item takes the state 1 path and applies it.
                _btnGet.ShowIt(1);
                MusicPlayerDataAssist.SetAssistRole(_selectIndex);
                // Records ownership first, then deducts the entry's Price parsed as an unsigned
                // 64-bit value; a Price string that is not numeric throws here.
                MusicPlayerDataAssist.MiniDiamond(UInt64.Parse(EnvUIAssistResource.UiEquipmentBulletItem[(_selectIndex + 1) + string.Empty].Price));
            }
        }

        /// <summary>
        /// Updates name, arrows and get button for a zero-based id; there is no progress bar on
        /// this tab.
        /// </summary>
        public void SelectTargetID(Int32 index)
        {
            _selectIndex = index;
            _txtName.text = EnvUIAssistResource.UiEquipmentBulletItem[(index + 1) + string.Empty].Name;
            UpLeftRightState(index);
            UpGetState(index);
        }

        private void UpLeftRightState(Int32 index)
        {
            if (!_btnLeft.gameObject.activeSelf)
            {
                _btnLeft.gameObject.SetActive(true);
            }
            if (!_btnRight.gameObject.activeSelf)
            {
                _btnRight.gameObject.SetActive(true);
            }
            if (index == 0)
            {
                if (_btnRight.gameObject.activeSelf)
                {
                    _btnRight.gameObject.SetActive(false);
                }
            }
            else if (index == (_listScrollItem.Count - 1))
            {
                if (_btnLeft.gameObject.activeSelf)
                {
                    _btnLeft.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The branches are checked in order, so diamond purchase (4) wins over ad trial (2)
        /// whenever the player can afford the price; the trial only appears when diamonds are short
        /// and ADButton() is 1.
        /// </summary>
        private void UpGetState(Int32 index)
        {
            // Current when the id matches the saved selectAssist with no temporary id, or matches
            // the temporary assist id.
            if ((MusicPlayerData.Instance.selectAssist == index && MusicPlayerRunControllerShareData.GetSelectAssistId() == -1) || MusicPlayerRunControllerShareData.GetSelectAssistId() == index)
            {
                //已经拥有
                if (_diamondTf.gameObject.activeSelf)
                {
                    _diamondTf.gameObject.SetActive(false);
                }
                _state = 0;
                _btnGet.ShowIt(_state);
            }
            else if (MusicPlayerDataAssist.GetAssist(index)== 1)
            {
                //直接拥有
                if (_diamondTf.gameObject.activeSelf)
                {
                    _diamondTf.gameObject.SetActive(false);
                }
                _state = 1;
                _btnGet.ShowIt(_state);
            }
            else
            {
                // Needs GetAssist 0 and enough diamonds for the parsed Price before it offers a
                // purchase.
                if (MusicPlayerDataAssist.GetAssist(index) == 0 && MusicPlayerDataAssist.IsEnoughtDiamond(UInt64.Parse(EnvUIAssistResource.UiEquipmentBulletItem[(index + 1) + string.Empty].Price)))
                {
                    //是否可以花钻购买
                    if (!_diamondTf.gameObject.activeSelf)
                    {
                        _diamondTf.gameObject.SetActive(true);
                    }
                    // The price text is taken straight from the table string, not from the parsed
                    // number.
                    _txtDiamond.text = EnvUIAssistResource.UiEquipmentBulletItem[(index + 1) + string.Empty].Price;
                    _state = 4;
                    _btnGet.ShowIt(_state);
                }
                else if (!MusicPlayerDataAssist.IsEnoughtDiamond(UInt64.Parse(EnvUIAssistResource.UiEquipmentBulletItem[(index + 1) + string.Empty].Price)) && MusicPlayerDataAssist.GetAssist(index) == 0 && SystemAndroidCaller.Instance.ADButton() == 1)
                {
                    //看广告试用
                    if (!_diamondTf.gameObject.activeSelf)
                    {
                        _diamondTf.gameObject.SetActive(true);
                    }
                    // The price stays visible in the trial state too, even though the click path
                    // does not spend diamonds.
                    _txtDiamond.text = EnvUIAssistResource.UiEquipmentBulletItem[(index + 1) + string.Empty].Price;
                    _state = 2;
                    _btnGet.ShowIt(_state);
                }
                else
                {
                    //锁住
                    if (_diamondTf.gameObject.activeSelf)
                    {
                        // Any remaining case, such as a GetAssist value other than 0 or 1, hides
                        // the price and locks the item.
                        _diamondTf.gameObject.SetActive(false);
                    }
                    _state = 3;
                    _btnGet.ShowIt(_state);
                }
            }
        }

        /// <summary>
        /// Bullet get button: like the tank one, but with a fifth overlay, CanUnLock, for state 4.
        /// </summary>
        private class ItemButton : MonoBehaviour
        {
            private Transform _inUse;
            private Transform _canUse;
            private Transform _tryIt;
            private Transform _lockIt;
            private Transform _canUnLock;
            private UIButton _btnState;
            public BtnItemClick onBtnItemClick;

            public ItemButton()
            {
            }

            public void CreateIt()
            {
                _inUse = this.transform.Find("InUse");
                _canUse = this.transform.Find("CanUse");
                _tryIt = this.transform.Find("TryIt");
                _lockIt = this.transform.Find("LockIt");
                _canUnLock = this.transform.Find("CanUnLock");
                _btnState = this.transform.gameObject.AddComponent<UIButton>();
                _btnState.OnBindEventClick(OnButtonClick);
            }

            /// <summary>
            /// Each case activates exactly one of InUse, CanUse, TryIt, LockIt or CanUnLock, for
            /// states 0 to 4. Other values change nothing.
            /// </summary>
            public void ShowIt(Int32 state)
            {
                switch (state)
                {
                    case 0:
                        if (!_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(true);
                        }
                        if (_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(false);
                        }
                        if (_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(false);
                        }
                        if (_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(false);
                        }
                        if (_canUnLock.gameObject.activeSelf)
                        {
                            _canUnLock.gameObject.SetActive(false);
                        }
                        break;
                    case 1:
                        if (_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(false);
                        }
                        if (!_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(true);
                        }
                        if (_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(false);
                        }
                        if (_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(false);
                        }
                        if (_canUnLock.gameObject.activeSelf)
                        {
                            _canUnLock.gameObject.SetActive(false);
                        }
                        break;
                    case 2:
                        if (_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(false);
                        }
                        if (_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(false);
                        }
                        if (!_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(true);
                        }
                        if (_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(false);
                        }
                        if (_canUnLock.gameObject.activeSelf)
                        {
                            _canUnLock.gameObject.SetActive(false);
                        }
                        break;
                    case 3:
                        if (_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(false);
                        }
                        if (_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(false);
                        }
                        if (_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(false);
                        }
                        if (!_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(true);
                        }
                        if (_canUnLock.gameObject.activeSelf)
                        {
                            _canUnLock.gameObject.SetActive(false);
                        }
                        break;
                    case 4:
                        if (_inUse.gameObject.activeSelf)
                        {
                            _inUse.gameObject.SetActive(false);
                        }
                        if (_canUse.gameObject.activeSelf)
                        {
                            _canUse.gameObject.SetActive(false);
                        }
                        if (_tryIt.gameObject.activeSelf)
                        {
                            _tryIt.gameObject.SetActive(false);
                        }
                        if (_lockIt.gameObject.activeSelf)
                        {
                            _lockIt.gameObject.SetActive(false);
                        }
                        if (!_canUnLock.gameObject.activeSelf)
                        {
                            _canUnLock.gameObject.SetActive(true);
                        }
                        break;
                }
            }
            /// <summary>
            /// Forwards only clicks on its own GameObject, and only when a handler is set.
            /// </summary>
            private void OnButtonClick(GameObject go)
            {
                if (go.Equals(_btnState.gameObject))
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

    private UIButton _btnClose;
    private ScrollViewButton _btnTank;
    private ScrollViewButton _btnBullet;
    private ScollViewTankItem _tankTf;
    private ScrollViewBulletItem _bulletTf;
    private Text _txtTankName;
    private Image _imgTankProgress;
    /// <summary>
    /// selectState also decides which tab button TankBulletState highlights.
    /// </summary>
    private Int32 selectState;// 0:Tank 1:Bullet
    /// <summary>
    /// These are static so the index saved on the ad click stays readable from BuySuccessCard and
    /// BuySuccessBullet on whichever panel instance receives them.
    /// </summary>
    private static Int32 selectCardIndex;
    private static Int32 selectBulletIndex;

    /// <summary>
    /// Each child gets its behaviour through AddComponent and then its CreateIt, which caches Find
    /// results; every ShowIt path depends on these caches being set.
    /// </summary>
    public override void CreateIt()
    {
        base.CreateIt();
        //关闭
        _btnClose = this.transform.Find("BtnClose").gameObject.AddComponent<UIButton>();
        _btnClose.OnBindEventClick(OnButtonClick);
        _btnTank = this.transform.Find("BtnTank").gameObject.AddComponent<ScrollViewButton>();
        _btnTank.CreateIt();
        _btnTank.OnBindEventClick(OnButtonClick);
        _btnBullet = this.transform.Find("BtnBullet").gameObject.AddComponent<ScrollViewButton>();
        _btnBullet.CreateIt();
        _btnBullet.OnBindEventClick(OnButtonClick);
        // The tank body builds its scroll item instances here, so the table load and prefab
        // instantiation happen during creation, not when the panel is shown.
        _tankTf = this.transform.Find("TankTf").gameObject.AddComponent<ScollViewTankItem>();
        _tankTf.CreateIt();
        _bulletTf = this.transform.Find("BulletTf").gameObject.AddComponent<ScrollViewBulletItem>();
        _bulletTf.CreateIt();
    }

    /// <summary>
    /// Always reopens on the tank tab, whichever tab was active when it was hidden.
    /// </summary>
    public override void ShowIt()
    {
        base.ShowIt();
        SelectItem(0);
        TankBulletState();
    }

    /// <summary>
    /// Tab presses re-run SelectItem, so the carousel is rotated back to the current selection even
    /// when the tab is already active.
    /// </summary>
    private void OnButtonClick(GameObject go)
    {
        if (go.Equals(_btnClose.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1");
            HideIt();
        }
        else if (go.Equals(_btnTank.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1");
            SelectItem(0);
            TankBulletState();
        }
        else if (go.Equals(_btnBullet.gameObject))
        {
            UIManagerCtl.Instance.PlayAudio("button1");
            SelectItem(1);
            TankBulletState();
        }
    }

    /// <summary>
    /// Activates the chosen body, deactivates the other, and rotates the chosen body to the saved
    /// selection with any temporary id overriding it.
    /// </summary>
    private void SelectItem(Int32 state)
    {
        selectState = state;
        switch (selectState)
        {
            case 0:
                if (!_tankTf.gameObject.activeSelf)
                {
                    _tankTf.gameObject.SetActive(true);
                }
                // selectRole is the saved choice and GetSelectId() the temporary one; -1 from
                // GetSelectId() means none.
                _tankTf.ShowIt(MusicPlayerData.Instance.selectRole, MusicPlayerRunControllerShareData.GetSelectId());
                if (_bulletTf.gameObject.activeSelf)
                {
                    _bulletTf.gameObject.SetActive(false);
                }
                break;
            case 1:
                if (_tankTf.gameObject.activeSelf)
                {
                    _tankTf.gameObject.SetActive(false);
                }
                if (!_bulletTf.gameObject.activeSelf)
                {
                    _bulletTf.gameObject.SetActive(true);
                }
                // Same as the tank case, using the assist ids.
                _bulletTf.ShowIt(MusicPlayerData.Instance.selectAssist, MusicPlayerRunControllerShareData.GetSelectAssistId());
                break;
        }
    }

    /// <summary>
    /// Must run after SelectItem so it reads the updated selectState; values other than 0 or 1
    /// leave both tab buttons as they were.
    /// </summary>
    private void TankBulletState()
    {
        switch (selectState)
        {
            case 0:
                _btnTank.ShowIt();
                _btnBullet.HideIt();
                break;
            case 1:
                _btnTank.HideIt();
                _btnBullet.ShowIt();
                break;
        }
    }

    /// <summary>
    /// Applies the card saved in selectCardIndex by the state 2 click as a temporary selection,
    /// then closes the panel.
    /// </summary>
    public void BuySuccessCard()
    {
        //适配广告，使用临时选择
        EnvSectionAssist.RefreshPlayerTemp(selectCardIndex);
        UIManagerCtl.Instance.GetPanel("MusicEquipmentPanel").HideIt();
    }

    /// <summary>
    /// Applies the bullet saved in selectBulletIndex by the state 2 click as a temporary selection,
    /// then closes the panel.
    /// </summary>
    public void BuySuccessBullet()
    {
        //适配广告，使用临时选择
        EnvSectionAssist.RefreshPlayerAssistTemp(selectBulletIndex);
        UIManagerCtl.Instance.GetPanel("MusicEquipmentPanel").HideIt();
    }
}
