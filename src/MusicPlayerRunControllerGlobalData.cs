/*
 * Holds static tuning values for the runner player, plus a store for the selected role id and
 * assist id. Each controller copies the timing values into its fields when it is created, so later
 * changes only affect controllers made afterwards, while PlayerOffsetPosition is read on every
 * call.
 */
using UnityEngine;

public class MusicPlayerRunControllerGlobalData {
    public static Vector3 PlayerOffsetPosition = new Vector3(0.0f, 0.4f, -6.9f);
    public static float ForwardDistance = 4.0f;
    public static float ForwardTime = 0.55f;
    public static string RoleIdleAniName = "FootBallIdle";
    public static string RoleFinishAniName = "Idle1";
    public static float MaxFireStateTime = 0.08f;
    public static float MaxFireStateDistance = 0.2f;
    public static float MulForward = 0.09f;

    
}

public class MusicPlayerRunControllerShareData {
    /// <summary>
    /// Both ids stay -1 until their setter runs.
    /// </summary>
    static int _selectTempRoleId = -1;
    static int _selectTempRoleAssist = -1;

    public static void SetSelectId(int index) {
        _selectTempRoleId = index;
    }

    public static int GetSelectId() {
        return _selectTempRoleId;
    }

    public static void SetSelectAssistId(int index) {
        _selectTempRoleAssist = index;
    }

    public static int GetSelectAssistId() {
        return _selectTempRoleAssist;
    }
}
