/// <summary>
/// A listener that UICallBackManager.Order() tells to refresh from the player data.
/// </summary>
public interface IUICallBack
{
    void PlayerDataCallBack();
}
