/*
 * Drives the section progress bar in the run UI: one node image per section of the current level,
 * with labels on either side showing the current and next level. CreateIt finds the child nodes
 * and builds a pool of node copies. InitSectionData takes as many nodes as the level needs, grows
 * the pool if it falls short, and positions the labels. UpSectionList moves the highlight on and
 * notifies the ISectionList listener at once, then Update sends a delayed next-section or
 * finish-level callback. The listener is static, so all instances share it, and HideIt clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SectionListNicknack : MonoBehaviour {
    /// <summary>
    /// Level label; CreateIt must run before the setters because it caches the RectTransform, the
    /// child Text and the background Image.
    /// </summary>
    public class UiLevelSignText : MonoBehaviour {
        RectTransform _rectTransform;
        Text _text;
        Image _imageBg;

        public void CreateIt() {
            _rectTransform = transform.GetComponent<RectTransform>();
            _text = transform.Find("Text").GetComponent<Text>();
            _imageBg = transform.GetComponent<Image>();
        }

        /// <summary>
        /// Types 0 and 1 choose between two sprites under ImgPath; any other value keeps the
        /// current sprite.
        /// </summary>
        public void SetBg(int type) {
            switch (type) {
                case 0:
                    _imageBg.overrideSprite = EnvGameResLoad.GetSprite(ImgPath + "NormaImgBg");
                    break;
                case 1:
                    _imageBg.overrideSprite = EnvGameResLoad.GetSprite(ImgPath + "HellImgBg");
                    break;
            }
        }

        public void SetText(string str) {
            _text.text = str;
        }

        public void SetAnchoredPosition(Vector3 position) {
            _rectTransform.anchoredPosition3D = position;
        }
    }

    /// <summary>
    /// One section node. Its animator sits on the child named Image and is driven by the Idle, Half
    /// and Action triggers.
    /// </summary>
    public class UiSectionImage : MonoBehaviour {
        Animator _animator;
        Image _imageBg;

        public void CreateIt() {
            _animator = transform.Find("Image").GetComponent<Animator>();
            _imageBg = transform.GetComponent<Image>();
        }

        public void SetBg(int type) {
            switch (type) {
                case 0:
                    _imageBg.overrideSprite = EnvGameResLoad.GetSprite(ImgPath + "NormalNodeBg");
                    break;
                case 1:
                    _imageBg.overrideSprite = EnvGameResLoad.GetSprite(ImgPath + "HellNodeBg");
                    break;
            }
        }

        public void SetTriggerIdle() {
            _animator.SetTrigger("Idle");
        }

        /// <summary>
        /// Select and half use the same trigger.
        /// </summary>
        public void SetTriggerSelect() {
            _animator.SetTrigger("Half");
        }

        public void SetTriggerAction() {
            _animator.SetTrigger("Action");
        }

        public void SetTriggerHalf() {
            _animator.SetTrigger("Half");
        }
    }

    UiLevelSignText _leftText;
    UiLevelSignText _rightText;
    UiSectionImage _sectionImage;

    Transform _sectionListNodeTf;

    float _sectionImageSpacing;
    float _sectionImageWidth;

    bool _useSectionChange;
    float _curSectionChangeTime;
    /// <summary>
    /// Seconds between finishing a section and the next-section callback; the level timer below
    /// works the same way for the finish callback.
    /// </summary>
    float MaxSectionChangeTime = UICtlGlobal.SectionMaxSectionTime;

    bool _useLevelChange;
    float _curLevelChangeTime;
    float MaxLevelChangeTime = UICtlGlobal.SectionMaxLevelTime;

    int _curSection;
    int _maxSection;

    const int MaxUiSection = UICtlGlobal.SectionMaxInit;
    /// <summary>
    /// The pool size, which grows past MaxUiSection when a level has more sections.
    /// </summary>
    int _localMaxUiSection;
    /// <summary>
    /// _sectionList holds the nodes used by the current level, always a leading run of the pool in
    /// _maxSectionList.
    /// </summary>
    readonly List<UiSectionImage> _sectionList = new List<UiSectionImage>();
    readonly List<UiSectionImage> _maxSectionList = new List<UiSectionImage>();
    float UITextHeight = UICtlGlobal.SectionUiTextHeight;
    int _type;

    private static string ImgPath = "Prefabs/UI/MusicRunPanel/";

    /// <summary>
    /// Static, so the latest ShowIt on any instance replaces it.
    /// </summary>
    static ISectionList _iSectionList;

    public void CreateIt() {
        _sectionListNodeTf = transform.Find("SectionListNode");
        var rect = _sectionListNodeTf.GetComponent<RectTransform>();
        rect.anchorMax = new Vector2(0.5f, 1.0f);
        rect.anchorMin = new Vector2(0.5f, 1.0f);
        rect.anchoredPosition3D = UICtlGlobal.SectionInitPosV3;

        // The template node from the prefab stays hidden and is used only as the source for
        // copies.
        _sectionImage = transform.Find("SectionListNode/Image").gameObject.AddComponent<UiSectionImage>();
        _sectionImage.gameObject.SetActive(false);
        _sectionImage.CreateIt();

        // Spacing and node width are used to place the labels in InitSectionData.
        _sectionImageSpacing = _sectionListNodeTf.GetComponent<HorizontalLayoutGroup>().spacing;
        _sectionImageWidth = _sectionImage.GetComponent<RectTransform>().sizeDelta.x;

        // Copies inherit the template's inactive state until InitSectionData turns them on.
        for (var i = 0; i < MaxUiSection; i++) {
            CreateUiSectionImage();
        }
        _localMaxUiSection = MaxUiSection;
        _leftText = transform.Find("LevelLeft").gameObject.AddComponent<UiLevelSignText>();
        _rightText = transform.Find("LevelRight").gameObject.AddComponent<UiLevelSignText>();
        _leftText.CreateIt();
        _rightText.CreateIt();
    }

    public void ShowIt(ISectionList iValue) {
        _iSectionList = iValue;
        gameObject.SetActive(true);
    }

    public void HideIt() {
        // Only the nodes in use are hidden; the pool is kept for reuse.
        _iSectionList = null;
        foreach (var item in _sectionList) {
            item.gameObject.SetActive(false);
        }

        _sectionList.Clear();
        gameObject.SetActive(false);
    }

    void CreateUiSectionImage() {
        var temp = Instantiate(_sectionImage.gameObject);
        temp.transform.SetParent(_sectionListNodeTf);
        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = Vector3.zero;
        _maxSectionList.Add(temp.GetComponent<UiSectionImage>());
    }

    public void InitSectionData(int type) {
        _sectionList.Clear();

        _leftText.SetBg(type);
        _rightText.SetBg(type);

        var currentLevel = MusicPlayerDataAssist.GetSectionLevel();
        // The section count is parsed from the level table entry whose key is the section level as
        // a string.
        _maxSection = int.Parse(EnvUIAssistResource.UILevelSection[currentLevel.ToString()].Section);

        for (var i = 0; i < _maxSection; i++) {
            UiSectionImage tempSectionImage;
            // Pooled nodes are reused first. When the level needs more, one copy is added per
            // missing index, so index i exists by the next line. A pool of 5 and a level of 7
            // sections adds two nodes.
            if (_maxSectionList.Count > i) {
                tempSectionImage = _maxSectionList[i];
            } else {
                CreateUiSectionImage();
                _localMaxUiSection = _maxSectionList.Count;
                tempSectionImage = _maxSectionList[i];
            }
            tempSectionImage.gameObject.SetActive(true);
            // CreateIt runs again on each reuse and re-caches the node's animator and image.
            tempSectionImage.CreateIt();
            tempSectionImage.SetTriggerIdle();
            _sectionList.Add(tempSectionImage);
        }
        // Pool nodes past the section count are hidden, so a pool of 5 with 3 sections hides nodes
        // 3 and 4.
        if (_localMaxUiSection > _maxSection) {
            for (var i = _maxSection; i < _localMaxUiSection; i++) {
                var tempSectionImage = _maxSectionList[i];
                tempSectionImage.gameObject.SetActive(false);
            }
        }
        foreach (var usi in _sectionList)
            usi.SetBg(type);

        // Labels sit just outside half the row width. With width 40, spacing 10 and 4 sections,
        // half the row is 100; the X offset is added to that, and the result is mirrored left and
        // right.
        var position = (_sectionImageSpacing + _sectionImageWidth) * _maxSection / 2 + UICtlGlobal.SectionUiTextOffsetX;
        _leftText.SetAnchoredPosition(new Vector3(-position, UITextHeight, 0.0f));
        _rightText.SetAnchoredPosition(new Vector3(position, UITextHeight, 0.0f));
        _leftText.SetText(MusicPlayerDataAssist.GetCurLevel().ToString());
        _rightText.SetText((MusicPlayerDataAssist.GetCurLevel() + 1).ToString());

        // 初始化值
        _curSection = 0;
        _curSectionChangeTime = 0.0f;
        _curLevelChangeTime = 0.0f;
        _useSectionChange = false;
        _useLevelChange = false;
        // The first node starts highlighted.
        if (_sectionList != null && _sectionList.Count > 0)
            _sectionList[0].SetTriggerSelect();
    }

    /// <summary>
    /// Each call plays Action on the current node. Before the last node it moves the highlight on,
    /// asks the listener to create road, and starts the next-section timer; it also reports when
    /// the new node is the last one. On the last node it starts the finish timer instead. With 3
    /// sections, calls 1 and 2 move to nodes 1 and 2, and call 3 starts the finish.
    /// </summary>
    public void UpSectionList() {
        _sectionList[_curSection].SetTriggerAction();
        if (_curSection < _maxSection - 1) {
            _curSection++;
            // Also advances the section counter shared through UICtlShareData.
            UICtlShareData.GetInstance().curSection++;
            _useSectionChange = true;
            if (_iSectionList != null)
                _iSectionList.Section_ToCreateRoad();
            _sectionList[_curSection].SetTriggerSelect();
            if (_curSection == _maxSection - 1 && _iSectionList != null)
                _iSectionList.Section_ToLastSection();
        } else if (_curSection < _maxSection) {
            _useLevelChange = true;
            if (_iSectionList != null)
                _iSectionList.Section_ToFinish();
        }
    }

    public void HalfSection() {
        // Skipped while the panel is hidden.
        if(gameObject.activeSelf)
            _sectionList[_curSection].SetTriggerHalf();
    }

    void Update() {
        // Both timers are started by UpSectionList; if the listener has been cleared they still
        // run out but call nothing.
        if (_useSectionChange) {
            _curSectionChangeTime += Time.deltaTime;
            if (_curSectionChangeTime > MaxSectionChangeTime) {
                _useSectionChange = false;
                _curSectionChangeTime = 0.0f;
                if (_iSectionList != null)
                    _iSectionList.Section_ToNext();
            }
        }

        if (_useLevelChange) {
            _curLevelChangeTime += Time.deltaTime;
            if (_curLevelChangeTime > MaxLevelChangeTime) {
                _useLevelChange = false;
                _curLevelChangeTime = 0.0f;
                if (_iSectionList != null)
                    _iSectionList.Section_FinishLevel();
            }
        }
    }
}
