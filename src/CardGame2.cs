/*
 * Runs a merge board where each numbered slot has up to three items: a background slot, a
 * draggable card and a number/gold label. The three item kinds live in static dictionaries inside
 * DgItemManager, keyed by slot index 1..N. The board is built by GameLevelSelect (random cards),
 * SetLevelInfo (a saved string) or GameLevelUp/GameLevelDown (a relayout), and items are placed
 * through the Create_* helpers, which read positions from PosListLevel[_gameLevel]. CreateIt must
 * therefore run first, and _gameLevel must be set before any placement. Pointer events on cards
 * all go through the static OnDgItemClick, which recycles, swaps or merges cards and then
 * recomputes output for the ICardGame2 listener.
 */
using PathCreation;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardGame2 : MonoBehaviour
{
    /// <summary>
    /// The templates and parents are static so that the static Create_* helpers and the static
    /// OnDgItemClick can reach them; CreateIt fills them in, and nothing here works before it runs.
    /// </summary>
    private static Transform _bgItem;//="Node/BgItem";
    private static Transform _bgParent;//= "Node/BgNode";
    private static Transform _dgItem;//= "Node/DgItem";
    private static Transform _dgParent;//= "Node/DgNode";
    private static Transform _numItem;//= "Node/NumItem";
    private static Transform _numParent;//= "Node/NumNode";
    private static Transform _dgActivityParent;//= "Node/DgActivityNode";
    private static RecycleItem _recycleItem;//= "Node/RecycleNode";
    
    /// <summary>
    /// This listener is set by ShowIt and cleared by HideIt; every notification checks it for null,
    /// so the board still plays with no listener attached.
    /// </summary>
    private static ICardGame2 _iCardGame2;

    private const int MaxIndex = 3;


    private const int MinGameLevel = 4;
    private const int MaxGameLevel = 9;

    private const int MinCarLevel = 1;
    private const int MaxCarLevel = 40;
    /// <summary>
    /// Level 99 marks a gift box rather than a card: it cannot be dragged, its label stays hidden,
    /// and tapping it turns it into a real card.
    /// </summary>
    private const int SpecialGiftId = 99;

    /// <summary>
    /// The level is padded to two digits before formatting, so level 3 loads
    /// "Prefabs/UI/CardGame2/Card03" and a gift box loads "Card99".
    /// </summary>
    private const string ImgPath = "Prefabs/UI/CardGame2/Card{0}";
    private const string CoinPrefix = "+$";

    /// <summary>
    /// Seconds gathered toward the next gift-box drop; Update only adds to it while drops are
    /// enabled.
    /// </summary>
    private float _curDropTime;
    private const float MaxDropTime = 20f;
    private const float InitDropTime = 0f;

    private readonly bool _useDropBox = true;


    /// <summary>
    /// Prepares the templates, parents and recycle node; it must run before any level is built,
    /// because the Create_* helpers clone these templates.
    /// </summary>
    public void CreateIt()
    {
        _bgParent = transform.Find("Node/BgNode");
        _dgParent = transform.Find("Node/DgNode");
        _numParent = transform.Find("Node/NumNode");

        _bgItem = transform.Find("Node/BgItem");
        // The component goes onto the template so that every Instantiate copy already carries it
        // and GetComponent on the clone finds it.
        _bgItem.gameObject.AddComponent<BgItem>();
        _bgItem.localScale = Vector3.one;
        // The template itself is hidden; clones are switched on after they are instantiated.
        _bgItem.gameObject.SetActive(false);

        _dgItem = transform.Find("Node/DgItem");
        _dgItem.gameObject.AddComponent<DgItem>();
        _dgItem.localScale = Vector3.one;
        _dgItem.gameObject.SetActive(false);

        _numItem = transform.Find("Node/NumItem");
        _numItem.gameObject.AddComponent<NumItem>();
        _numItem.localScale = Vector3.one;
        _numItem.gameObject.SetActive(false);

        _dgActivityParent = transform.Find("Node/DgActivityNode");

        // The recycle node gets its behaviour here and must be ready before the first drag, since
        // OnDgItemClick calls Activity and Analysis on it.
        _recycleItem = transform.Find("Node/RecycleNode").gameObject.AddComponent<RecycleItem>();
        _recycleItem.CreateIt();

        _curDropTime = InitDropTime;
    }


    /// <summary>
    /// Stores the listener that receives output, merge, release and gift notifications.
    /// </summary>
    public void ShowIt(ICardGame2 iValue)
    {
        _iCardGame2 = iValue;
    }


    public void HideIt()
    {
        _iCardGame2 = null;
    }


    /// <summary>
    /// Drops a gift box into a random empty slot every time more than MaxDropTime seconds have
    /// gathered, then starts counting again from zero.
    /// </summary>
    void Update()
    {
        if (!_useDropBox)
            return;

        // No drops happen until a merge, or a loaded save, has raised the best card level above 1;
        // the timer does not advance while this holds.
        if (_curMaxCarLevel <= MinCarLevel)
            return;

        _curDropTime += Time.deltaTime;
        // The timer resets before the drop, so when no slot is empty the interval is still spent
        // and the next try comes 20 seconds later.
        if (_curDropTime > MaxDropTime)
        {
            _curDropTime = InitDropTime;
            CreateItem_GiftBox(SpecialGiftId);
        }
    }

    /// <summary>
    ///  选择关卡时生成棋子
    /// </summary>
    private static int _gameLevel = -1;
    /// <summary>
    /// This is the highest card level reached so far. It decides which card a tapped gift box
    /// becomes and whether a merge reports a new record.
    /// </summary>
    private static int _curMaxCarLevel = 1;
    /// <summary>
    /// Sets the level first because the Create_* helpers read positions from
    /// PosListLevel[_gameLevel], then destroys the board and rebuilds it at random.
    /// </summary>
    public void GameLevelSelect(int index)
    {
        _gameLevel = index;
        GameLevel(_gameLevel);
    }


    /// <summary>
    /// 增加关卡
    /// </summary>
    public void GameLevelUp()
    {
        // Accepts up to MaxGameLevel (9); at the top level the call does nothing.
        var value = _gameLevel + 1;
        if (value <= MaxGameLevel)
        {
            _gameLevel = value;
            GameLevelUp(_gameLevel);
            DgItemManager.CalculateOutPutGold();
        }
    }


    /// <summary>
    /// 增加关卡
    /// </summary>
    /// <param name="index"></param>
    private void GameLevelUp(int index)
    {
        // Levels with no position table are skipped entirely and leave the board unchanged.
        if (CardGame2GlobalData.PosListLevel.ContainsKey(index))
        {
            var bgDic = DgItemManager.GetBgDic();
            var dgDic = DgItemManager.GetDgDic();
            var numDic = DgItemManager.GetNumDic();
            // Keeps existing slots and adds the new one. Going from 4 to 5, slots 1–4 keep their
            // levels and move to the 5-slot layout, and slot 5 is created as an empty background
            // at level 0. Nothing is cleared afterwards.
            for (var i = 0; i < index; i++)
            {
                var key = i + 1;
                if (bgDic.ContainsKey(key))
                {
                    Create_BgItem(key, bgDic[key].GetLevel());
                }
                else
                {
                    Create_BgItem(key, 0);
                }

                if (dgDic.ContainsKey(key))
                {
                    Create_DgItem(key, dgDic[key].GetLevel());
                }
                if (numDic.ContainsKey(key))
                {
                    Create_NumItem(key, bgDic[key].GetLevel());
                }
            }
        }
    }
    /// <summary>
    /// 减少关卡  
    /// </summary>
    public void GameLevelDown()
    {
        // Refuses to go below MinGameLevel (4).
        var value = _gameLevel - 1;
        if (value >= MinGameLevel)
        {
            _gameLevel = value;
            GameLevelDown(_gameLevel);
            DgItemManager.CalculateOutPutGold();
        }
    }


    /// <summary>
    /// 减少关卡  
    /// </summary>
    private void GameLevelDown(int index)
    {
        if (CardGame2GlobalData.PosListLevel.ContainsKey(index))
        {
            var posList = CardGame2GlobalData.PosListLevel[index];
            var bgIndexList = new List<int>();
            var dgIndexList = new List<int>();
            var numIndexList = new List<int>();
            var bgDic = DgItemManager.GetBgDic();
            var dgDic = DgItemManager.GetDgDic();
            var numDic = DgItemManager.GetNumDic();
            // When the table's slot count does not match the level, the index lists stay empty and
            // ClearSomeItem below destroys every item.
            if (posList.Count == index)
            {
                // Relayouts slots 1..index only. Going from 5 to 4, slot 5's items never enter the
                // keep lists, so ClearSomeItem destroys them together with any card on that slot.
                for (var i = 0; i < index; i++)
                {
                    var key = i + 1;

                    if (bgDic.ContainsKey(key))
                    {
                        Create_BgItem(key, bgDic[key].GetLevel());
                        bgIndexList.Add(bgDic[key].GetIndex());
                    }
                    if (dgDic.ContainsKey(key))
                    {
                        Create_DgItem(key, dgDic[key].GetLevel());
                        dgIndexList.Add(dgDic[key].GetIndex());
                    }
                    if (numDic.ContainsKey(key))
                    {
                        Create_NumItem(key, numDic[key].GetLevel());
                        numIndexList.Add(numDic[key].GetIndex());
                    }
                }
            }

            ClearSomeItem(bgIndexList, dgIndexList, numIndexList);
        }
    }


    public void GameSpeed_Update()
    {
        // Pushes the shared gold animation speed to every label.
        DgItemManager.SetBgGoldAniSpeed();
    }

    public void GameGold_Update()
    {
        // Refreshes every label's gold text and then the board total.
        DgItemManager.SetBgGoldTextValue();
    }


    /// <summary>
    /// 关卡内强制Buy一个棋子Level为0的棋子
    /// </summary>
    public bool GameAddCar(int level)
    {
        // Only levels 1 through 40 can be added; out-of-range levels return false without touching
        // the board.
        if (level > MaxCarLevel || level < MinCarLevel)
            return false;

        var bgIndexList = new List<int>();
        var bgDic = DgItemManager.GetBgDic();
        // Empty slots are the backgrounds at level 0.
        foreach (var informIndex in bgDic)
        {
            if (informIndex.Value.GetLevel() == 0)
            {
                bgIndexList.Add(informIndex.Key);
            }
        }

        if (bgIndexList.Count > 0)
        {
            // The integer Random.Range excludes its upper bound, so any empty slot can be picked
            // with equal chance.
            var index = bgIndexList[UnityEngine.Random.Range(0, bgIndexList.Count)];
            Create_BgItem(index, level);
            Create_DgItem(index, level);
            Create_NumItem(index, level);
            DgItemManager.CalculateOutPutGold();
            return true;
        }
        // Returns false when every slot is taken.
        return false;
    }


    /// <summary>
    /// Clears the whole board, fills it at random, then reports the new total output.
    /// </summary>
    private void GameLevel(int index)
    {
        DgItemManager.GameRelease();
        GameCreate(index);
        DgItemManager.CalculateOutPutGold();
    }


    private void GameCreate(int index)
    {
        // Builds a fresh board for a level whose position table has exactly `index` entries; any
        // other count leaves the keep lists empty.
        if (CardGame2GlobalData.PosListLevel.ContainsKey(index))
        {
            var posList = CardGame2GlobalData.PosListLevel[index];
            var bgIndexList = new List<int>();
            var dgIndexList = new List<int>();
            var numIndexList = new List<int>();
            if (posList.Count == index)
            {
                for (var i = 0; i < index; i++)
                {
                    var key = i + 1;
                    // Random.Range(0, 3) gives 0, 1 or 2. A 1 or 2 becomes that card level (1/3
                    // chance each). A 0 splits again: half the time it becomes a gift box (99) and
                    // half the time an empty slot (0), so each of those has a 1/6 chance.
                    var seed = UnityEngine.Random.Range(0, 3);
                    var actLv = 0;
                    if (seed == 0)
                    {
                        var seed2 = UnityEngine.Random.Range(0, 2);
                        if (seed2 != 0)
                        {
                            actLv = SpecialGiftId;
                        }
                    }
                    else
                    {
                        actLv = seed;
                    }

                    // Every slot 1..index gets all three items, even empty ones; the card and
                    // label are created but hidden at level 0.
                    dgIndexList.Add(key);
                    Create_DgItem(key, actLv);

                    bgIndexList.Add(key);
                    Create_BgItem(key, actLv);

                    numIndexList.Add(key);
                    Create_NumItem(key, actLv);
                }
            }

            // Removes any item whose index was not rebuilt above.
            ClearSomeItem(bgIndexList, dgIndexList, numIndexList);
        }
    }

    /// <summary>
    /// Destroys and unregisters each item whose stored index is missing from the matching keep
    /// list; items that are kept stay untouched.
    /// </summary>
    private void ClearSomeItem(List<int> bgList, List<int> dgList, List<int> numList)
    {
        var bgClearDic = new Dictionary<int, BgItem>();
        var dgClearDic = new Dictionary<int, DgItem>();
        var numClearDic = new Dictionary<int, NumItem>();

        var bgDic = DgItemManager.GetBgDic();
        var dgDic = DgItemManager.GetDgDic();
        var numDic = DgItemManager.GetNumDic();
        foreach(var t in bgDic)
        {
            if (!bgList.Contains(t.Value.GetIndex()))
            {
                bgClearDic.Add(t.Key, t.Value);
            }
        }
        // Removal runs in a second pass because removing entries from a Dictionary while
        // enumerating it throws InvalidOperationException.
        foreach (var t in bgClearDic)
        {
            Destroy(bgDic[t.Key].gameObject);
            bgDic.Remove(t.Key);
        }


        foreach (var t in dgDic)
        {
            if (!dgList.Contains(t.Value.GetIndex()))
            {
                dgClearDic.Add(t.Key, t.Value);
            }
        }
        foreach (var t in dgClearDic)
        {
            Destroy(dgDic[t.Key].gameObject);
            dgDic.Remove(t.Key);
        }

        foreach (var t in numDic)
        {
            if (!numList.Contains(t.Value.GetIndex()))
            {
                numClearDic.Add(t.Key, t.Value);
            }
        }
        foreach (var t in numClearDic)
        {
            Destroy(numDic[t.Key].gameObject);
            numDic.Remove(t.Key);
        }

        bgClearDic.Clear();
        dgClearDic.Clear();
        numClearDic.Clear();
    }


    /// <summary>
    /// Fills one random empty slot with the given id, which Update passes as the gift-box level.
    /// When no slot is empty, nothing happens.
    /// </summary>
    private void CreateItem_GiftBox(int id)
    {
        var bgIndexList = new List<int>();
        var bgDic = DgItemManager.GetBgDic();
        foreach (var informIndex in bgDic)
        {
            if (informIndex.Value.GetLevel() == 0)
            {
                bgIndexList.Add(informIndex.Key);
            }
        }

        if (bgIndexList.Count > 0)
        {
            var index = bgIndexList[UnityEngine.Random.Range(0, bgIndexList.Count)];
            Create_BgItem(index, id);
            Create_DgItem(index, id);
            Create_NumItem(index, id);
            var item = DgItemManager.GetDgDicItem(index);
            // The card was just created or shown at this index, so the lookup succeeds and plays
            // the drop animation.
            item.ActionDropAni();
        }
    }


    /// <summary>
    /// Called after ReleaseDgItem has removed this slot's card and label but kept its background.
    /// The background level is set directly, and the two Create_* calls build a new card and label.
    /// </summary>
    private static void CreateItem_IndexLevel(int index, int level)
    {
        var bgItem = DgItemManager.GetBgDicItem(index);
        bgItem.SetLevel(level);

        Create_NumItem(index, level);
        Create_DgItem(index, level);
    }


    /// <summary>
    /// Reuses the label at this index or clones one from the template. It then sets the index and
    /// level and moves the label to slot `index` of the current layout.
    /// </summary>
    private static void Create_NumItem(int index, int level)
    {
        if (!DgItemManager.GetNumDic().ContainsKey(index))
        {
            var go = Instantiate(_numItem.gameObject);
            go.transform.SetParent(_numParent);
            go.gameObject.SetActive(true);
            // SetParent keeps world transforms by default, so local scale is reset to one after
            // reparenting.
            go.transform.localScale = Vector3.one;
            var numItem = go.GetComponent<NumItem>();
            numItem.CreateIt();
            DgItemManager.AddNumDic(index, numItem);
        }
        var curNumItem = DgItemManager.GetNumDicItem(index);
        curNumItem.SetIndex(index);
        curNumItem.SetLevel(level);
        // Index is 1-based while the position list is 0-based, so slot 1 uses
        // PosListLevel[_gameLevel][0]. The index must not exceed the layout's count.
        curNumItem.transform.localPosition = CardGame2GlobalData.PosListLevel[_gameLevel][index - 1];
        // Labels are shown only for real cards; empty slots (0) and gift boxes (99) hide them.
        if (level != 0 && level != SpecialGiftId)
        {
            curNumItem.ShowIt();
        }
        else
        {
            curNumItem.HideIt();
        }
    }



    /// <summary>
    /// The background always stays visible, even at level 0, because it marks the slot that cards
    /// are swapped and dropped onto.
    /// </summary>
    private static void Create_BgItem(int index, int level)
    {
        if (!DgItemManager.GetBgDic().ContainsKey(index))
        {
            var go = Instantiate(_bgItem.gameObject);
            go.transform.SetParent(_bgParent);
            go.gameObject.SetActive(true);
            go.transform.localScale = Vector3.one;
            var bgItem = go.GetComponent<BgItem>();
            bgItem.CreateIt();
            DgItemManager.AddBgDic(index, bgItem);
        }
        var curBgItem = DgItemManager.GetBgDicItem(index);
        curBgItem.SetIndex(index);
        curBgItem.SetLevel(level);
        curBgItem.transform.localPosition = CardGame2GlobalData.PosListLevel[_gameLevel][index - 1];
    }

    /// <summary>
    /// Reuses or clones the card at this index. New clones are wired to OnDgItemClick, so all
    /// pointer input from cards goes through that one handler.
    /// </summary>
    private static void Create_DgItem(int index, int level)
    {
        if (!DgItemManager.GetDgDic().ContainsKey(index))
        {
            var go = Instantiate(_dgItem.gameObject);
            go.transform.SetParent(_dgParent);
            go.gameObject.SetActive(true);
            go.transform.localScale = Vector3.one;
            var dgItem = go.GetComponent<DgItem>();
            dgItem.CreateIt();
            dgItem.onDgItemClick = OnDgItemClick;
            DgItemManager.AddDgDic(index, dgItem);
        }
        var curDgItem = DgItemManager.GetDgDicItem(index);
        curDgItem.SetIndex(index);
        curDgItem.SetLevel(level);
        curDgItem.transform.localPosition = CardGame2GlobalData.PosListLevel[_gameLevel][index - 1];
        // ShowIt also captures the card's resting position, which OnEndDrag snaps the card back
        // to.
        if (level != 0)
            curDgItem.ShowIt();
        else
            curDgItem.HideIt();
    }



    // <summary>
    // 获取新格式的关竟解析
    // </summary>
    public string GetLevelInfo()
    {
        // Builds "level|maxCard:" followed by each background level joined by "|", in BgDic
        // enumeration order. For example, level 4, best card 3 and slots 2,0,99,1 give
        // "4|3:2|0|99|1".
        var result = string.Empty;
        result += _gameLevel + "|" + _curMaxCarLevel + ":";
        var bgDic = DgItemManager.GetBgDic();
        foreach (var k in bgDic)
            result += k.Value.GetLevel() + "|";

        // Drops the trailing "|". With no backgrounds, it drops the ":" instead, giving "4|3".
        return result.Substring(0, result.Length - 1);
    }

    /// <summary>
    /// 设置关竟玩法
    /// </summary>
    /// <param name="levelData">当前关卡数据</param>
    /// 
    public void SetLevelInfo(string levelData)
    {
        // Parses the GetLevelInfo format. Each mismatched count or out-of-range level returns
        // before any state changes. int.Parse throws on non-numeric fields instead of returning.
        var level = 0;
        var curMaxCarLevel = 1;
        var list = new List<string>(levelData.Split(':'));
        if (list.Count != 2)
            return;

        var lvStr = list[0];
        var lvList = new List<string>(lvStr.Split('|'));
        // The header must be exactly "level|maxCard", with a level from 4 to 9.
        if (lvList.Count == 2)
        {
            level = int.Parse(lvList[0]);
            if (level < MinGameLevel || level > MaxGameLevel)
                return;

            curMaxCarLevel = int.Parse(lvList[1]);
            // A best card level outside 1..40 is set to 40, whether it is too low or too high.
            if (curMaxCarLevel > MaxCarLevel || curMaxCarLevel <MinCarLevel)
                curMaxCarLevel = MaxCarLevel;

        }
        else
        {
            return;
        }

        var slotStr = list[1];
        var slotList = new List<string>(slotStr.Split('|'));
        // The slot count must equal the level, so "4|3:2|0|99" is rejected for having three slots.
        if (slotList.Count != level)
            return;

        // Committed only once the whole string is accepted.
        _curMaxCarLevel = curMaxCarLevel;
        // The old board is destroyed only after every check has passed.
        DgItemManager.GameRelease();
        GameCreate_WithInfo(level, slotList);
        DgItemManager.CalculateOutPutGold();
    }


    /// <summary>
    /// Like GameCreate, but each slot's level comes from slotList[i] instead of from random rolls.
    /// </summary>
    private void GameCreate_WithInfo(int index, List<string> slotList)
    {
        if (CardGame2GlobalData.PosListLevel.ContainsKey(index))
        {
            // Set before any Create_* call because they read the layout for _gameLevel.
            _gameLevel = index;
            var posList = CardGame2GlobalData.PosListLevel[index];
            var bgIndexList = new List<int>();
            var dgIndexList = new List<int>();
            var numIndexList = new List<int>();
            if (posList.Count == index)
            {
                for (var i = 0; i < index; i++)
                {
                    var key = i + 1;
                    // The value is not range-checked, so any integer, including 99 for a gift box,
                    // becomes that slot's level.
                    var actLv = int.Parse(slotList[i]);

                    dgIndexList.Add(key);
                    Create_DgItem(key, actLv);

                    bgIndexList.Add(key);
                    Create_BgItem(key, actLv);

                    numIndexList.Add(key);
                    Create_NumItem(key, actLv);
                }
            }

            ClearSomeItem(bgIndexList, dgIndexList, numIndexList);
        }
    }


    #region Action_Dg
    /// <summary>
    /// The only handler for drag and click events. isClick means a tap on a gift box; flag true
    /// means a drag started; flag false means a drop. On a drop, recycle is checked first, then a
    /// swap, then a merge; a recycled card skips the swap and the merge.
    /// </summary>
    static void OnDgItemClick(int index, int level/*棋子ID*/, bool flag, bool isClick)
    {
        // A tap only matters on a gift box. The box is removed, and a card at
        // UnLockLevelDic[_curMaxCarLevel] takes its slot; the listener is told that level.
        if (isClick)
        {
            if (level == SpecialGiftId)
            {
                var dgItem = DgItemManager.GetDgDicItem(index);
                DgItemManager.ReleaseDgItem(dgItem);

                // ReleaseDgItem has just removed the card and label here, so CreateItem_IndexLevel
                // builds new ones while reusing the background it kept.
                CreateItem_IndexLevel(index, CardGame2GlobalData.UnLockLevelDic[_curMaxCarLevel]);
                if (_iCardGame2 != null)
                {
                    _iCardGame2.SpecialGift(CardGame2GlobalData.UnLockLevelDic[_curMaxCarLevel]);
                }
            }
        }
        else if (flag)
        {
            // At drag start the recycle icon grows and the card moves under the activity node.
            // Backgrounds with the same level are highlighted, and the index is recorded for
            // DragAnalysis.
            _recycleItem.Activity(true);
            DgItemManager.SetDgItemParent(index, _dgActivityParent);
            DgItemManager.ComparedValue(index, level);
        }
        else
        {
            // On drop the highlights and parent are restored first. Recycle runs next, and only a
            // card still in DgDic goes on to the swap and merge checks.
            _recycleItem.Activity(false);
            DgItemManager.SetDgItemParent(index, _dgParent);
            DgItemManager.ClearColor();
            _recycleItem.Analysis();
            // A recycled card is out of DgDic and takes no part in a swap or merge.
            if (DgItemManager.GetDgDic().ContainsKey(index))
            {
                DgItemManager.BgAnalysis();
                DgItemManager.DragAnalysis();
            }
        }

        // Runs after every event, including taps on other cards, so the listener always gets a
        // fresh total.
        DgItemManager.CalculateOutPutGold();
        DgItemManager.SmallerCardAction();
    }
    private static DgItem.DgItemClick di;

    #endregion

    #region Group

    /// <summary>
    /// One per slot; it holds the slot's level (0 for empty) and decides whether a card dropped on
    /// it should swap.
    /// </summary>
    public class BgItem : MonoBehaviour
    {
        private int _index;//
        private int _level;//

        private BgActivity _bgActivity;
        private Collider2D _colliderIn2D;
        private class BgActivity : MonoBehaviour
        {
            private Image _image;
            public void CreateIt()
            {
                _image = transform.Find("Img").GetComponent<Image>();
            }

            public void Activity(bool flag)
            {
                _image.gameObject.SetActive(flag);
            }
        }


        public void CreateIt()
        {
            _bgActivity = transform.Find("Activity").gameObject.AddComponent<BgActivity>();
            _bgActivity.CreateIt();
            _bgActivity.gameObject.SetActive(false);
        }


        /// <summary>
        /// Only the most recently entered collider is kept, and any exit clears it.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D other)
        {
            _colliderIn2D = other;
        }


        private void OnTriggerExit2D(Collider2D other)
        {
            _colliderIn2D = null;
        }


        /// <summary>
        /// True when a card from another slot overlaps this one, has a different level, and this
        /// slot is neither a gift box nor at MaxCarLevel.
        /// </summary>
        public bool GetConvertColliderIn2D()
        {
            var flag = false;
            if (_colliderIn2D != null)
            {
                var dg = _colliderIn2D.GetComponent<DgItem>();
                if (dg == null)
                    return flag;

                if (_index == dg.GetIndex())
                    return flag;

                if (_level == dg.GetLevel())
                    return flag;

                if (_level == SpecialGiftId || _level == MaxCarLevel)
                    return flag;

                flag = true;
            }
            return flag;
        }


        /// <summary>
        /// Swaps this slot with the overlapping card's slot; DgItemManager.BgAnalysis calls it only
        /// when exactly one slot qualifies.
        /// </summary>
        public void BgAnalysis()
        {
            if (_colliderIn2D == null)
                return;

            var dg = _colliderIn2D.GetComponent<DgItem>();
            if (dg == null)
                return;

            DgItemManager.BgConvert(_index, dg.GetIndex());
        }


        public int GetIndex()
        {
            return _index;
        }


        public void SetIndex(int index)
        {
            _index = index;
        }


        public int GetLevel()
        {
            return _level;
        }


        public void SetLevel(int level)
        {
            _level = level;
        }


        /// <summary>
        /// Lights the highlight when this slot matches the dragged card's level, including the
        /// dragged card's own slot.
        /// </summary>
        public void ComparedValue(int index, int level)
        {
            if (_level != level)
                return;

            if (!_bgActivity.gameObject.activeSelf)
            {
                _bgActivity.gameObject.SetActive(true);
            }
        }

        public void ClearColor()
        {
            if (_bgActivity.gameObject.activeSelf)
            {
                _bgActivity.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// Marks the slot empty after its card and label are destroyed; the background object
        /// itself stays.
        /// </summary>
        public void ReleaseDgItem()
        {
            SetLevel(0);
        }


        /// <summary>
        /// 背景棋子级数提升
        /// </summary>
        public void UpItem()
        {
            SetLevel(_level + 1);
        }
    }

    /// <summary>
    /// The draggable card. It follows the pointer while dragged, reports drag start, drop and gift
    /// taps through onDgItemClick, and plays a delayed merge.
    /// </summary>
    public class DgItem : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler
    {
        [SerializeField] private int _index;
        [SerializeField] private int _level;

        private RectTransform _panelRect;
        private Image _image;
        private Vector3 _beginV3;
        private Vector3 _mousePosDrag;
        private Collider2D _colliderIn2D;

        private MergeEff _mergeEff;
        private const float MergeEffTime = 0.5f;

        /// <summary>
        /// Animator on the "Ani" child; its "Drop" trigger plays when a gift box arrives.
        /// </summary>
        private Animator _dropAni;

        /// <summary>
        /// flag is true at drag start and false on a drop; isClick is true only for a tap on a gift
        /// box.
        /// </summary>
        public delegate void DgItemClick(int index, int level, bool flag, bool isClick);
        public DgItemClick onDgItemClick;

        public enum DgItemState
        {
            None,
            Merge
        }
        /// <summary>
        /// Merge blocks dragging and merge detection until the merge delay finishes.
        /// </summary>
        private DgItemState _dgItemState;

        public void CreateIt()
        {
            _panelRect = transform.GetComponent<RectTransform>();
            _image = transform.Find("Ani/Img").GetComponent<Image>();
            _dropAni = transform.Find("Ani").GetComponent<Animator>();
            _mergeEff = transform.Find("MergeAni").gameObject.AddComponent<MergeEff>();
            _mergeEff.CreateIt();
            _mergeEff.gameObject.SetActive(false);
            _dgItemState = DgItemState.None;
        }

        public void SetIndex(int index)
        {
            _index = index;
        }
        public void SetLevel(int level)
        {
            _level = level;
            SetLevelAction();
        }

        void SetLevelAction()
        {
            // Level 7 loads the sprite "Card07"; the merge effect gets the same level and is
            // hidden.
            _image.overrideSprite = EnvGameResLoad.GetSprite(string.Format(ImgPath, string.Format("{0:d2}", _level)));
            _mergeEff.SetLevel(_level);
            if (_mergeEff.gameObject.activeSelf)
                _mergeEff.gameObject.SetActive(false);
        }

        public void ShowIt()
        {
            // Records the world position after Create_DgItem has set localPosition, so OnEndDrag
            // returns the card to its slot.
            _beginV3 = _panelRect.position;
            transform.gameObject.SetActive(true);
            SetLevelAction();
        }

        public void HideIt()
        {
            transform.gameObject.SetActive(false);
        }
        public void ActionDropAni()
        {
            _dropAni.SetTrigger("Drop");
        }

        public int GetIndex()
        {
            return _index;
        }
        public int GetLevel()
        {
            return _level;
        }

        /// <summary>
        /// True when this card overlaps another card of the same level, is not mid-merge and is
        /// below MaxCarLevel. The dragged card and the card under it each see the other, which is
        /// why a valid merge yields exactly two.
        /// </summary>
        public bool GetDragColliderIn2D()
        {
            var flag = false;
            if (_colliderIn2D != null)
            {
                if (_dgItemState != DgItemState.None)
                    return flag;

                var dg = _colliderIn2D.GetComponent<DgItem>();
                if (dg == null)
                    return flag;

                if (_level != dg.GetLevel())
                    return flag;

                if (_level == MaxCarLevel)
                    return flag;

                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 开始拖拽时，进行拖拽信息查询
        /// </summary>
        /// <param name="eventData"></param>
        public void OnBeginDrag(PointerEventData eventData)
        {
            // Gift boxes and merging cards ignore dragging.
            if (_dgItemState == DgItemState.None)
                if (_level != SpecialGiftId)
                    ActionDrag();
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (_dgItemState == DgItemState.None)
                if (_level != SpecialGiftId)
                    if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_panelRect, eventData.position, eventData.pressEventCamera, out _mousePosDrag))
                    {
                        _panelRect.position = _mousePosDrag;
                    }
        }
        public void OnEndDrag(PointerEventData eventData)
        {
            if (_dgItemState == DgItemState.None)
            {
                if (_level != SpecialGiftId)
                {
                    // The handler runs before the snap-back. If it swapped the card, Create_DgItem
                    // has already updated _beginV3, so the card settles at its new slot; otherwise
                    // it returns to where it started.
                    ReleaseDrag();
                    _panelRect.position = _beginV3;
                }
            }
        }


        public void OnPointerClick(PointerEventData eventData)
        {
            if (_level == SpecialGiftId)
            {
                // Only gift boxes respond to a tap.
                onDgItemClick(_index, _level, true, true);
            }
        }


        void ActionDrag()
        {
            onDgItemClick(_index, _level, true, false);
        }

        void ReleaseDrag()
        {
            onDgItemClick(_index, _level, false, false);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            _colliderIn2D = other;
        }


        private void OnTriggerExit2D(Collider2D other)
        {
            _colliderIn2D = null;
        }


        public void Compared_ReleaseDgItem()
        {
            DgItemManager.ReleaseDgItem(this);
        }


        public void Compared_UpDgItem()
        {
            DgItemManager.UpDgItem(this);
        }


        /// <summary>
        /// Plays the merge effect and raises the level after MergeEffTime (0.5 s). The background
        /// and label were already raised by UpDgItem, so the card's own level lags behind for that
        /// half second.
        /// </summary>
        public void UpItem()
        {
            _dgItemState = DgItemState.Merge;
            if (!_mergeEff.gameObject.activeSelf)
                _mergeEff.gameObject.SetActive(true);

            _mergeEff.ActionAni();
            StartCoroutine(WaitMergeEffAfter(MergeEffTime));
        }

        private IEnumerator WaitMergeEffAfter(float time)
        {
            yield return new WaitForSeconds(time);
            // Recomputes output after the rise, because the total worked out right after the drop
            // still used the old level.
            SetLevel(_level + 1);
            _dgItemState = DgItemState.None;
            DgItemManager.CalculateOutPutGold();
        }

        private class MergeEff : MonoBehaviour
        {
            private Animator _mergeAni;
            private Image _imageLeft;
            private Image _imageRight;

            public void CreateIt()
            {
                _mergeAni = transform.GetComponent<Animator>();
                _imageLeft = transform.Find("LeftImg").GetComponent<Image>();
                _imageRight = transform.Find("RightImg").GetComponent<Image>();
                _mergeAni.SetTrigger("Idle");
            }

            /// <summary>
            /// Both halves of the effect show this level's sprite.
            /// </summary>
            public void SetLevel(int level)
            {
                _imageLeft.overrideSprite = EnvGameResLoad.GetSprite(string.Format(ImgPath, string.Format("{0:d2}", level)));
                _imageRight.overrideSprite = EnvGameResLoad.GetSprite(string.Format(ImgPath, string.Format("{0:d2}", level)));
            }

            public void ActionAni()
            {
                _mergeAni.SetTrigger("Merge");
            }
        }

    }


    /// <summary>
    /// Number badge and gold popup for a slot. It is hidden at level 0 and for gift boxes, and its
    /// level follows the card's.
    /// </summary>
    public class NumItem : MonoBehaviour
    {
        private int _index;
        private int _level;  //0-no,else yes

        private NumText _itemTxt;
        private BgGoldAniItem _goldAniItem;

        public void CreateIt()
        {
            _itemTxt = transform.Find("Img").gameObject.AddComponent<NumText>();
            _itemTxt.CreateIt();

            _goldAniItem = transform.Find("GoldAni").gameObject.AddComponent<BgGoldAniItem>();
            _goldAniItem.CreateIt();
            _goldAniItem.gameObject.SetActive(false);
        }

        public int GetIndex()
        {
            return _index;
        }
        public void ShowIt()
        {
            transform.gameObject.SetActive(true);
            SetLevelAction();
        }

        public void HideIt()
        {
            transform.gameObject.SetActive(false);
        }

        public void SetIndex(int index)
        {
            _index = index;
        }

        public void SetLevel(int level)
        {
            _level = level;

            SetLevelAction();
        }


        /// <summary>
        /// Gift boxes leave the text and popup as they were; any other level updates the number and
        /// replays the gold popup.
        /// </summary>
        void SetLevelAction()
        {
            if (_level != SpecialGiftId)
            {
                _itemTxt.SetLevel(_level);

                _goldAniItem.gameObject.SetActive(true);
                _goldAniItem.SetLevel(_level);
                _goldAniItem.ActionIt();
            }
        }

        public int GetLevel()
        {
            return _level;
        }

        /// <summary>
        /// Gift boxes are skipped when the gold text is refreshed.
        /// </summary>
        public void UpGoldTextValue()
        {
            if (_level != SpecialGiftId)
            {
                _goldAniItem.UpText(_level);
            }
        }

        public void UpGoldAniSpeed()
        {
            if (_level != SpecialGiftId)
            {
              _goldAniItem.UpSpeed();
            }
        }


        /// <summary>
        /// 数量级棋子级数提升
        /// </summary>
        public void UpItem()
        {
            SetLevel(_level + 1);
        }


        private class NumText : MonoBehaviour
        {
            private Text _text;

            public void CreateIt()
            {
                _text = transform.Find("Txt").GetComponent<Text>();
                _text.gameObject.SetActive(true);
            }

            public void SetLevel(int level)
            {
                _text.text = level.ToString();
            }
        }


        /// <summary>
        /// Gold popup that shows a level's output with the coin prefix; its animator speed comes
        /// from the shared setting.
        /// </summary>
        private class BgGoldAniItem : MonoBehaviour
        {
            private Text _goldTxt;
            private Animator _goldAni;

            public void CreateIt()
            {
                _goldAni = transform.Find("Ani").GetComponent<Animator>();
                _goldTxt = transform.Find("Ani/Text").GetComponent<Text>();
                _goldAni.SetTrigger("Idle");
                // The speed is read once at creation; later changes arrive through UpSpeed.
                _goldAni.speed = CardGame2ShareData.GoldAniSpeed;
            }

            public void ActionIt()
            {
                _goldAni.SetTrigger("Up");
            }

            public void UpSpeed()
            {
                _goldAni.speed = CardGame2ShareData.GoldAniSpeed;
            }

            public void UpText(int level)
            {
                // Output is the table value for the level times the shared multiple, so a table
                // value of 5 with a multiple of 3 shows "+$" followed by the formatted 15.
                var outPut = CardGame2GlobalData.OutPutDataLevel[level] * CardGame2ShareData.GoldMultiple;
                _goldTxt.text = CoinPrefix + MusicPlayerDataAssist.ChangeBigNumToKMB(outPut);
            }


            public void SetLevel(int level)
            {
                // Levels missing from the output table show blank text instead of throwing.
                if (CardGame2GlobalData.OutPutDataLevel.ContainsKey(level))
                {
                    UpText(level);
                }
                else
                {
                    _goldTxt.text = string.Empty;
                }
            }
        }
    }


    /// <summary>
    /// Drop zone that destroys a dragged card released over it.
    /// </summary>
    public class RecycleItem : MonoBehaviour
    {
        private Transform _image;
        private const float Scale = 1.2f;

        private Collider2D _colliderIn2D;

        public void CreateIt()
        {
            _image = transform.Find("Img");
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            _colliderIn2D = other;
        }


        private void OnTriggerExit2D(Collider2D other)
        {
            _colliderIn2D = null;
        }


        public void Activity(bool flag)
        {
            // The icon grows to 1.2× during a drag and returns to 1× on drop.
            _image.localScale = (flag ? Scale : 1f) * Vector3.one;
        }


        /// <summary>
        /// A card still overlapping at drop is released, and the listener's ReleaseCard gets its
        /// level.
        /// </summary>
        public void Analysis()
        {
            if (_colliderIn2D == null)
                return;

            var dg = _colliderIn2D.GetComponent<DgItem>();
            if (dg == null)
                return;

            DgItemManager.ReleaseDgItem(dg.GetIndex(), dg.GetLevel());
        }
    }


    /// <summary>
    /// Static registry of the board: three dictionaries keyed by slot index, plus the analysis
    /// steps for highlight, swap, merge, release and output.
    /// </summary>
    private class DgItemManager
    {
        // <<序列 背景>>

        private static readonly Dictionary<int, BgItem> BgDic = new Dictionary<int, BgItem>();

        // <<序列> 信息>
        private static readonly Dictionary<int, DgItem> DgDic = new Dictionary<int, DgItem>();

        // <<序列 数值>
        private static readonly Dictionary<int, NumItem> NumDic = new Dictionary<int, NumItem>();

        /// <summary>
        /// 获取 背景序列
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, BgItem> GetBgDic()
        {
            // Returns the live dictionary, so callers that add or remove entries change the board.
            return BgDic;
        }
        /// <summary>
        /// 获取 信息序列
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, DgItem> GetDgDic()
        {
            return DgDic;
        }
        /// <summary>
        /// 获取 数值序列
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, NumItem> GetNumDic()
        {
            return NumDic;
        }

        /// <summary>
        /// 获取背景序列棋子
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static BgItem GetBgDicItem(int index)
        {
            // Indexer lookups throw KeyNotFoundException for an index not on the board.
            return BgDic[index];
        }
        /// <summary>
        /// 获取信息序列棋子
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static DgItem GetDgDicItem(int index)
        {
            return DgDic[index];
        }
        /// <summary>
        /// 获取数值序列棋子
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static NumItem GetNumDicItem(int index)
        {
            return NumDic[index];
        }

        public static void SetBgGoldAniSpeed()
        {
            foreach (var numItem in NumDic)
            {
                numItem.Value.UpGoldAniSpeed();
            }
        }

        public static void SetBgGoldTextValue()
        {
            foreach (var numItem in NumDic)
            {
                numItem.Value.UpGoldTextValue();
            }
            CalculateOutPutGold();
        }

        public static void SetDgItemParent(int index, Transform parent)
        {
            DgDic[index].transform.SetParent(parent);
        }
        /// <summary>
        /// 添加 背景序列
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public static void AddBgDic(int index, BgItem item)
        {
            // Dictionary.Add throws on a duplicate key; the Create_* helpers check ContainsKey
            // first.
            BgDic.Add(index, item);
        }
        /// <summary>
        /// 添加 信息序列
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public static void AddDgDic(int index, DgItem item)
        {
            DgDic.Add(index, item);
        }
        /// <summary>
        /// 添加 数值序列
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public static void AddNumDic(int index, NumItem item)
        {
            NumDic.Add(index, item);
        }


        /// <summary>
        /// 比较
        /// </summary>
        private static int _chooseIndex = -1;
        public static void ComparedValue(int index, int level)
        {
            // The chosen index is stored before the max-level check, so DragAnalysis still knows
            // which card was dragged.
            _chooseIndex = index;
            // Max-level cards cannot merge, so no slot is highlighted for them.
            if (level >= MaxCarLevel)
                return;

            foreach (var informIndex in BgDic)
            {
                informIndex.Value.ComparedValue(index, level);
            }
        }

        /// <summary>
        /// 清空颜色
        /// </summary>
        public static void ClearColor()
        {
            foreach (var informIndex in BgDic)
            {
                informIndex.Value.ClearColor();
            }
        }


        /// <summary>
        /// 棋盘转换 位置转换
        /// </summary>
        /// <param name="bgIndex"></param>
        /// <param name="dgIndex"></param>
        public static void BgConvert(int bgIndex, int dgIndex)
        {
            // Swaps the levels of the two slots and rebuilds all three views at each index. The
            // DgItem lookup on dgIndex needs the dragged card, so OnDgItemClick skips this after a
            // recycle.
            if (bgIndex == dgIndex)
                return;

            var bgIndex_curIndex = bgIndex;
            var bgIndex_ohterIndex = dgIndex;
            // The dragged card's level comes from DgDic and the target's from BgDic. For example,
            // dropping a level-3 card from slot 2 onto slot 5 at level 1 puts 3 at slot 5 and 1 at
            // slot 2.
            var bgIndex_curLevel = BgDic[bgIndex_curIndex].GetLevel();
            var bgIndex_otherLevel = DgDic[bgIndex_ohterIndex].GetLevel();

            // Each index is rebuilt in all three views. An empty target (level 0) leaves the
            // dragged slot's card hidden.
            Create_BgItem(bgIndex_curIndex, bgIndex_otherLevel);
            Create_BgItem(bgIndex_ohterIndex, bgIndex_curLevel);
            Create_NumItem(bgIndex_curIndex, bgIndex_otherLevel);
            Create_NumItem(bgIndex_ohterIndex, bgIndex_curLevel);
            Create_DgItem(bgIndex_curIndex, bgIndex_otherLevel);
            Create_DgItem(bgIndex_ohterIndex, bgIndex_curLevel);
        }

        /// <summary>
        /// 棋盘转换分析
        /// </summary>
        public static void BgAnalysis()
        {
            // Collects every slot that qualifies as a swap target for the dropped card.
            var swapSlots = new List<BgItem>();
            foreach (var informIndex in BgDic)
            {
                var item = informIndex.Value;
                if (item.GetConvertColliderIn2D())
                {
                    swapSlots.Add(informIndex.Value);
                }
            }


            // The swap runs only when exactly one slot qualifies; zero or several leave the board
            // unchanged.
            if (swapSlots.Count == 1)
            {
                swapSlots[0].BgAnalysis();
            }

        }
        /// <summary>
        /// 拖拽分析
        /// </summary>
        public static void DragAnalysis()
        {
            // Collects cards that report a same-level overlap.
            var mergeCards = new List<DgItem>();
            foreach (var informIndex in DgDic)
            {
                var item = informIndex.Value;
                if (item.GetDragColliderIn2D())
                {
                    mergeCards.Add(informIndex.Value);
                }
            }

            // Exactly two means the dragged card and the one under it; any other count skips the
            // merge.
            if (mergeCards.Count == 2)//拖拽成功
            {

              
                for(var i = 0;i < mergeCards.Count;i++)
                {
                    if (_chooseIndex == mergeCards[i].GetIndex())//点击时候点的那个棋子信息
                    {
                        // The dragged card is destroyed without a ReleaseCard notification, unlike
                        // a recycle.
                        DgDic[_chooseIndex].Compared_ReleaseDgItem();
                    }
                    else
                    {
                        // The new level is worked out before UpDgItem starts the delayed rise. For
                        // example, merging two level-3 cards with best level 3 gives 4, so the
                        // best becomes 4 and both UpDragAnalysis(4) and EachDragMerge(4) are sent.
                        var level = DgDic[mergeCards[i].GetIndex()].GetLevel() + 1;
                        DgDic[mergeCards[i].GetIndex()].Compared_UpDgItem();
                        if(level > _curMaxCarLevel)
                        {
                            _curMaxCarLevel = level;
                            if (_iCardGame2 != null)
                            {
                                _iCardGame2.UpDragAnalysis(level);
                            }
                        }
                        //进度添加
                        if (_iCardGame2 != null)
                        {  
                            _iCardGame2.EachDragMerge(level);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 合并提升
        /// </summary>
        /// <param name="dgItem"></param>
        public static void UpDgItem(DgItem dgItem)
        {
            // The background and label rise at once; the card rises after its merge delay.
            var index = dgItem.GetIndex();
            DgDic[index].UpItem();
            BgDic[index].UpItem();
            NumDic[index].UpItem();
        }

        ////棋盘金币计算
        public static void CalculateOutPutGold()
        {
            // Sums the table output of every card in DgDic, hidden and gift-box ones included, as
            // an unsigned total.
            ulong baseOutPut = 0;
            foreach (var informIndex in DgDic)
            {
                baseOutPut += CardGame2GlobalData.OutPutDataLevel[informIndex.Value.GetLevel()];
            }

            // The multiple is applied once to the sum. For example, table values 5 and 12 with a
            // multiple of 2 give 34.
            var outPut = baseOutPut * CardGame2ShareData.GoldMultiple;
            if(_iCardGame2!=null)
            {
                _iCardGame2.UpAllCarsOutput(outPut);
            }
        }

        public static void SmallerCardAction()
        {
            if(_iCardGame2!=null)
            {
                _iCardGame2.SmallerCardAction();
            }
        }


        /// <summary>
        /// 删除数值序列棋子
        /// </summary>
        /// <param name="index"></param>
        /// <param name="level"></param>
        public static void ReleaseDgItem(int index, int level)
        {
            // The recycle path: notifies the listener with the level, then destroys the card and
            // label and empties the slot.
            if(_iCardGame2!=null)
            {
                _iCardGame2.ReleaseCard(level);
            }
            Destroy(DgDic[index].gameObject);
            DgDic.Remove(index);
            Destroy(NumDic[index].gameObject);
            NumDic.Remove(index);
            BgDic[index].ReleaseDgItem();
        }
        /// <summary>
        /// 删除数值序列棋子
        /// </summary>
        /// <param name="dgItem"></param>
        public static void ReleaseDgItem(DgItem dgItem)
        {
            // The silent release used for merges and gift taps; no ReleaseCard notification is
            // sent.
            var index = dgItem.GetIndex();
            Destroy(DgDic[index].gameObject);
            DgDic.Remove(index);
            Destroy(NumDic[index].gameObject);
            NumDic.Remove(index);
            BgDic[index].ReleaseDgItem();
        }

        /// <summary>
        /// 游戏释放
        /// </summary>
        public static void GameRelease()
        {
            // Destroys every item in the three dictionaries. Unity destroys objects at the end of
            // the frame, so references stay usable until then.
            var tempBgDic = new Dictionary<int, BgItem>();
            var tempDgDic = new Dictionary<int, DgItem>();
            var tempNumDic = new Dictionary<int, NumItem>();
            foreach (var informIndex in BgDic)
            {
                tempBgDic.Add(informIndex.Key, informIndex.Value);
            }

            foreach (var informIndex in tempBgDic)
            {
                Destroy(BgDic[informIndex.Key].gameObject);
            }

            foreach (var informIndex in DgDic)
            {
                tempDgDic.Add(informIndex.Key, informIndex.Value);
            }

            foreach (var informIndex in tempDgDic)
            {
                Destroy(DgDic[informIndex.Key].gameObject);
            }

            foreach (var informIndex in NumDic)
            {
                tempNumDic.Add(informIndex.Key, informIndex.Value);
            }

            foreach (var informIndex in tempNumDic)
            {
                Destroy(NumDic[informIndex.Key].gameObject);
            }

            // Emptied so that later Create_* calls clone fresh items instead of reusing destroyed
            // ones.
            BgDic.Clear();
            DgDic.Clear();
            NumDic.Clear();

            tempBgDic.Clear();
            tempDgDic.Clear();
            tempNumDic.Clear();
        }
    }
    #endregion
}
