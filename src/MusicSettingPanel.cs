/*
 * Lets the player toggle background music and sound effects. ShowIt draws both switches from
 * MusicPlayerData, and each tap flips the stored value, applies it through UIManagerCtl, redraws
 * the switch and saves.
 */
using UnityEngine;

public class MusicSettingPanel : UIBase
{
    private UIButton _btnClose;
    private UIButton _btnMusic;
    private UIButton _btnAudio;

    private GameObject _musicOn;
    private GameObject _musicOff;
    private GameObject _audioOn;
    private GameObject _audioOff;

    public override void CreateIt()
    {
        base.CreateIt();
        _btnClose = transform.Find("BtnClose").gameObject.AddComponent<UIButton>();
        _btnClose.OnBindEventClick(OnButtonClick);
        _btnMusic = transform.Find("BtnMusic").gameObject.AddComponent<UIButton>();
        _btnMusic.OnBindEventClick(OnButtonClick);
        _btnAudio = transform.Find("BtnAudio").gameObject.AddComponent<UIButton>();
        _btnAudio.OnBindEventClick(OnButtonClick);

        // Each button has On and Off children, which MusicSet and AudioSet show one at a time.
        _musicOn = _btnMusic.transform.Find("On").gameObject;
        _musicOff = _btnMusic.transform.Find("Off").gameObject;
        _audioOn = _btnAudio.transform.Find("On").gameObject;
        _audioOff = _btnAudio.transform.Find("Off").gameObject;
    }

    public override void ShowIt()
    {
        base.ShowIt();
        MusicSet(MusicPlayerData.Instance.music);
        AudioSet(MusicPlayerData.Instance.audio);
    }

    /// <summary>
    /// Shows On for EStart and Off for EClose; a value that is neither shows neither.
    /// </summary>
    private void MusicSet(int index)
    {
        _musicOn.SetActive(index == (int)SwitchType.EStart);
        _musicOff.SetActive(index == (int)SwitchType.EClose);
    }

    /// <summary>
    /// Same rule as MusicSet, for the sound-effect switch.
    /// </summary>
    private void AudioSet(int index)
    {
        _audioOn.SetActive(index == (int)SwitchType.EStart);
        _audioOff.SetActive(index == (int)SwitchType.EClose);
    }

    /// <summary>
    /// 回调
    /// </summary>
    private void OnButtonClick(GameObject go)
    {
        // These are separate ifs, but a click matches only one button object, so one branch runs
        // per click.
        if (go.Equals(_btnClose.gameObject))
        {
            HideIt();
        }
        if (go.Equals(_btnMusic.gameObject))
        {
            // Any value other than EStart, including an unknown one, flips to EStart, so a bad
            // saved value recovers on the first tap. The new value is applied, the switch is
            // redrawn, and only then is it saved.
            if (MusicPlayerData.Instance.music == (int)SwitchType.EStart)
            {
                MusicPlayerData.Instance.music = (int)SwitchType.EClose;

                UIManagerCtl.Instance.UseMusic(MusicPlayerData.Instance.music);
            }
            else
            {
                MusicPlayerData.Instance.music = (int)SwitchType.EStart;

                UIManagerCtl.Instance.UseMusic(MusicPlayerData.Instance.music);
            }
            MusicSet(MusicPlayerData.Instance.music);
            MusicPlayerData.Instance.Save();
        }
        if (go.Equals(_btnAudio.gameObject))
        {
            // Mirrors the music toggle for sound effects, calling UseAudio instead of UseMusic.
            if (MusicPlayerData.Instance.audio == (int)SwitchType.EStart)
            {

                MusicPlayerData.Instance.audio = (int)SwitchType.EClose;
                UIManagerCtl.Instance.UseAudio(MusicPlayerData.Instance.audio);
            }
            else
            {
                MusicPlayerData.Instance.audio = (int)SwitchType.EStart;
                UIManagerCtl.Instance.UseAudio(MusicPlayerData.Instance.audio);
            }

            AudioSet(MusicPlayerData.Instance.audio);
            MusicPlayerData.Instance.Save();
        }

    }


}
