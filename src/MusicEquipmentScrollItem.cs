/*
 * Drives one item of a looping carousel. Each item keeps its own id and its current slot, and
 * moves one slot per Left or Right call, tweening between slot positions taken from a card or
 * bullet position list. Slot 0 is the centre: it is drawn at the larger scale and reported to the
 * selection target, and only slots 0, 1 and the last slot are visible. CreateIt must run before
 * ShowIt, Left or Right, since it fetches the tweens, the position list and the image those
 * methods use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MusicEquipmentScrollItem : MonoBehaviour
{
    private UGUI.UITweenScale _uiTweenScale;
    private UGUI.UITweenPosition _uiTweenPosition;

    private int _scrollIndex;
    private int _idIndex;

    /// <summary>
    /// Receives the item's id each time the item lands in slot 0; HideIt clears it so a hidden item
    /// reports nothing.
    /// </summary>
    private IMusicEquipmentTarget _iSelectTarget;

    /// <summary>
    /// Slot positions; its Count is the number of slots and sets the wrap-around point for Left and
    /// Right.
    /// </summary>
    private List<Vector3> _listV3;

    private Image _image;

    private readonly Vector3 _scaleMax = MusicEquipmentGlobalData.ScaleMax;
    private readonly Vector3 _scaleMin = MusicEquipmentGlobalData.ScaleMin;

    /// <summary>
    /// Static copies taken once, when the class is first used, and shared by every item.
    /// </summary>
    private static Color LockColor = UICtlGlobal.LockColor;
    private static Color UnLockColor = UICtlGlobal.UnLockColor;

    public void CreateIt(int index, int type)
    {
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.one;
        this.transform.localEulerAngles = Vector3.zero;
        //Scale
        _uiTweenScale = this.transform.GetComponent<UGUI.UITweenScale>();
        _uiTweenScale.duration = MusicEquipmentGlobalData.uiTweenScaleTime;
        _uiTweenScale.enabled = false;
        //Position
        _uiTweenPosition = this.transform.GetComponent<UGUI.UITweenPosition>();
        _uiTweenPosition.duration = MusicEquipmentGlobalData.uiTweenPositionTime;
        _uiTweenPosition.enabled = false;

        // The list is picked only on the first CreateIt, so a later call with a different type
        // keeps the first list.
        if (_listV3 == null)
        {
            if (type == 0)
            {
                _listV3 = MusicEquipmentGlobalData.GetCardPositionList();
            }
            else
            {
                _listV3 = MusicEquipmentGlobalData.GetBulletPositionList();
            }
        }

        var nodeTrans = this.transform.Find("Node");
        _image = nodeTrans.GetComponent<Image>();

        // Each item gets its own material instance, so setting _FixedColor tints this item only.
        _image.material = new Material(Shader.Find("Custom/UIColor"));

        _idIndex = index;
    }

    // The item's own material goes with it.
    private void OnDestroy()
    {
        Destroy(_image.material);
    }

    public void ShowIt(IMusicEquipmentTarget iValue, int index, bool useColor)
    {
        _uiTweenScale.enabled = false;
        _uiTweenPosition.enabled = false;

        _iSelectTarget = iValue;
        _scrollIndex = index;
        // Only the centre slot uses the large scale.
        if (_scrollIndex == 0)
        {
            this.transform.localScale = _scaleMax;
        }
        else
        {
            this.transform.localScale = _scaleMin;
        }
        this.transform.localPosition = _listV3[_scrollIndex];
        if (useColor)
        {
            // Ids below the role level plus 3 count as unlocked; for example at level 2, ids 0 to
            // 4 get UnLockColor and id 5 onward gets LockColor.
            if (MusicPlayerData.Instance.cardGameRoleLevel + 3 > _idIndex)
            {
                _image.material.SetColor("_FixedColor", UnLockColor);
            }
            else
            {
                _image.material.SetColor("_FixedColor", LockColor);
            }
        }
        TargetSelectZero();
    }
    public void HideIt()
    {
        _iSelectTarget = null;
    }

    public void Left()
    {
        //1
        if (_scrollIndex - 1 < 0)
        {
            // Moving left from slot 0 wraps to the last slot.
            _scrollIndex = _listV3.Count - 1;
        }
        else
        {
            _scrollIndex = _scrollIndex - 1;
        }
        // Landing on slot Count-3 sets the position directly instead of tweening; with 5 slots,
        // that is a move from slot 3 to slot 2.
        if (_scrollIndex == _listV3.Count - 3)
        {
            this.transform.localPosition = _listV3[_listV3.Count - 3];
        }
        else
        {
            // Otherwise the tween starts at the slot just passed, index+1 wrapping to 0; with 5
            // slots, a move from 0 to 4 tweens from position 0 to position 4.
            TweenPosition(_listV3[(_scrollIndex + 1 >= _listV3.Count ? 0 : _scrollIndex + 1)], _listV3[_scrollIndex]);
        }
        //2
        if (_scrollIndex == _listV3.Count - 1)
        {
            // Reaching the last slot means the item just left the centre, so it shrinks; reaching
            // slot 0 means it came from slot 1, so it grows.
            TweenScale(_scaleMax, _scaleMin);
        }
        else if (_scrollIndex == 0)
        {
            TweenScale(_scaleMin, _scaleMax);
        }

        TargetSelectZero();
    }
    public void Right()
    {
        //1
        if (_scrollIndex + 1 >= _listV3.Count)
        {
            // Moving right from the last slot wraps to slot 0.
            _scrollIndex = 0;
        }
        else
        {
            _scrollIndex = _scrollIndex + 1;
        }
        // Mirror of Left: landing on slot Count-2 is placed directly; with 5 slots, that is a move
        // from 2 to 3.
        if (_scrollIndex == _listV3.Count - 2)
        {
            this.transform.localPosition = _listV3[_listV3.Count - 2];
        }
        else
        {
            TweenPosition(_listV3[(_scrollIndex - 1 < 0 ? _listV3.Count - 1 : _scrollIndex - 1)], _listV3[_scrollIndex]);
        }
        //2
        if (_scrollIndex == 1)
        {
            // Slot 1 is reached only from the centre, so the item shrinks; slot 0 is reached from
            // the last slot, so it grows.
            TweenScale(_scaleMax, _scaleMin);
        }
        else if (_scrollIndex == 0)
        {
            TweenScale(_scaleMin, _scaleMax);
        }

        TargetSelectZero();
    }

    private void TweenScale(Vector3 fromV3, Vector3 toV3)
    {
        _uiTweenScale.ResetToBeginning();
        _uiTweenScale.from = fromV3;
        _uiTweenScale.to = toV3;
        _uiTweenScale.Play();
    }
    private void TweenPosition(Vector3 fromV3, Vector3 toV3)
    {
        _uiTweenPosition.ResetToBeginning();
        _uiTweenPosition.from = fromV3;
        _uiTweenPosition.to = toV3;
        _uiTweenPosition.Play();
    }

    private void TargetSelectZero()
    {
        // The id is reported every time the item sits in slot 0 after ShowIt, Left or Right, not
        // only when the selection changes.
        if (_scrollIndex == 0 && _iSelectTarget != null)
        {
            _iSelectTarget.SelectTargetID(_idIndex);
        }
        // The last id in the last slot and id 0 in slot 1 are hidden, even though those slots are
        // normally visible.
        if (_scrollIndex == _listV3.Count - 1 && _idIndex == _listV3.Count - 1)
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
        }
        else if (_scrollIndex == 1 && _idIndex == 0)
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
        }
        else
        {
            // Every other item shows only in the centre slot and its two neighbours, slot 1 and
            // the last slot.
            if (_scrollIndex == 0 || _scrollIndex == 1 || _scrollIndex == _listV3.Count - 1)
            {
                if (!this.gameObject.activeSelf)
                {
                    this.gameObject.SetActive(true);
                }
            }
            else
            {
                if (this.gameObject.activeSelf)
                {
                    this.gameObject.SetActive(false);
                }
            }
        }
    }
}
