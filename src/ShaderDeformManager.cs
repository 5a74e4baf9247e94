/*
 * Animates a _QOffset vector on a set of materials through a looping sequence of ShaderDeform
 * steps. InitData builds the sequence for a group id and starts the logic. ScriptLogic, called by
 * the owner, runs the step logic on every MaxFrame-th call. ResetData writes the reset vector
 * back, and Release stops further updates. All state is static, so one sequence runs at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ShaderDeformManager
{
    private static bool _flagStart = false;
    private static int _curFrame = 0;

    private static float _curShaderTime;
    private static float _maxShaderTime;
    private static Vector4 _curShaderV4;
    private static Vector4 _oldShaderV4;
    private static int _targetShaderId;
    private static int _targetShaderType;
    private static Vector4 _targetShaderV4;
    private static float _targetShaderTime;

    private static bool _useShaderDeform = true;
    private static List<Material> _materialList = null;
    private static List<ShaderDeform> _shaderDeformList = new List<ShaderDeform>();

    /// <summary>
    /// Copied once when the class initializes, since Vector4 is a struct.
    /// </summary>
    private static Vector4 _vector4Reset = ShaderDeformGlobalData.Vector4Reset;

    public static void InitData(int selectId,List<Material> materialList)
    {
        _flagStart = false;

        _curShaderTime = 0f;
        _maxShaderTime = 0f;

        _curFrame = 0;

        _targetShaderId = 0;
        _curShaderV4 = _vector4Reset;

        _shaderDeformList.Clear();
        InitShaderDeformData(selectId, materialList);

        _flagStart = true;
    }
    
    private static void InitShaderDeformData(int selectId, List<Material> materialList)
    {
        // Stays false, so no materials are written, when the group is missing, yields no steps or
        // comes with a null material list.
        _useShaderDeform = false;
        // Each call takes its own material list; null leaves the materials untouched.
        _materialList = materialList;

        if (!EnvAssistResource.ShaderDeformGroup.ContainsKey(selectId.ToString()))
        {
            return;
        }

        //根据group数据 取出一个id列表
        EnvShaderDeformGroupData data = EnvAssistResource.ShaderDeformGroup[selectId.ToString()];
        // Slots are separated by '|' and each holds '*'-separated alternatives, one drawn per
        // slot, so "a*b|c" yields either a,c or b,c.
        string[] slots = data.ScriptData.Split('|');
        List<string> idList = new List<string>();

        foreach (string slot in slots)
        {
            string[] options = slot.Split('*');
            // The integer overload excludes the top value, so every alternative can be drawn.
            int randomValue = Random.Range(0, options.Length);
            idList.Add(options[randomValue]);
        }

        //遍历这个列表 读取每个ShaderDeformID对应的数据 每个id对应的动作组成一个List<ShaderDeform>
        foreach (string id in idList)
        {
            if (EnvAssistResource.ShaderDeformId.ContainsKey(id))
            {
                EnvShaderDeformIDData idData = EnvAssistResource.ShaderDeformId[id];

                string[] entries = idData.ScriptData.Split('|');
                foreach (string entry in entries)
                {
                    _shaderDeformList.Add(new ShaderDeform(entry));
                }
            }
        }

        if (_shaderDeformList != null && _shaderDeformList.Count > 0 && _materialList != null)
        {
            _useShaderDeform = true;
        }
    }

    public static void ScriptLogic(int state)
    {
        if (!_flagStart)
        {
            return;
        }

        // With bit 8 of state set, the deformation pauses without advancing the frame counter;
        // state 256 skips, while 255 continues.
        if (((state >> 8) & 1) == 1)
        {
            return;
        }

        _curFrame++;
        // With MaxFrame 5, the step logic runs on every fifth call. Each run adds one
        // Time.deltaTime, so with one call per frame the step timers advance at about a fifth of
        // real time.
        if (_curFrame >= ShaderDeformGlobalData.MaxFrame)
        {
            _curFrame = 0;
            DeformScriptLogic();
        }
    }

    private static void DeformScriptLogic()
    {
        if (_useShaderDeform)
        {
            // The first run starts with _maxShaderTime at 0, so it switches at once: entry 0's
            // vector becomes the start and entry 1 the target, or entry 0 again if there is only
            // one entry.
            if (_curShaderTime >= _maxShaderTime)
            {
                _curShaderTime = 0f;
                // The blend starts from the previous entry's stored vector, not from the value
                // last written.
                _oldShaderV4 = _shaderDeformList[_targetShaderId].V4;
                _targetShaderId++;
                if (_targetShaderId >= _shaderDeformList.Count)
                {
                    _targetShaderId = 0;
                }

                ShaderDeform currData = _shaderDeformList[_targetShaderId];
                _maxShaderTime = currData.Time;
                _targetShaderType = currData.Type;
                _targetShaderTime = currData.V4Speed;
                _targetShaderV4 = currData.V4;
            }
            else
            {
                _curShaderTime += Time.deltaTime;

                // Only type 0 writes the materials; other types wait out their time with no
                // change.
                if (_targetShaderType == 0)
                {
                    // Time is the step length and V4Speed the blend length. Lerp clamps to 1, so
                    // with Time 2 and V4Speed 0.5 the offset reaches its target after 0.5 seconds
                    // and holds there for the rest.
                    _curShaderV4 = Vector4.Lerp(_oldShaderV4, _targetShaderV4, _curShaderTime/_targetShaderTime);
                    if (_materialList != null)
                    {
                        foreach (Material mat in _materialList)
                        {
                            mat.SetVector("_QOffset", _curShaderV4);
                        }
                    }
                }
            }
        }
    }

    public static void ResetData()
    {
        if (_materialList != null)
        {
            foreach (Material mat in _materialList)
            {
                mat.SetVector("_QOffset", _vector4Reset);
            }
        }
    }

    public static void Release()
    {
        // Materials keep their last offset; ResetData is what restores them.
        _flagStart = false;
    }
}
