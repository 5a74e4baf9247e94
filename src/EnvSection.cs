using System.Collections.Generic;
using PackJson;
using UnityEngine;

/// <summary>
/// The world of a level: props made by id from the EnvWorldAssistObj table under one prop root,
/// pooled by EID, fed the player's position, state and speed every frame, and each section's road
/// and boxes built from the EnvSectionLayout table.
/// </summary>
public static class EnvSection
{
    private const string LayoutPath = "EnvSectionLayout";
    private const int BoxTriggerLayer = 12;
    private const int GroundLayer = 13;
    private const int ContactLayerMask = (1 << BoxTriggerLayer) | (1 << GroundLayer);

    private static GameObject _propRoot;
    private static IEnvSection _player;
    private static int _level;
    private static int _section;
    private static bool _isPlay;

    private static readonly Dictionary<string, GameObject> ResourceDic = new Dictionary<string, GameObject>();
    // Recycled props by EID; an object is in here exactly while it is recycled.
    private static readonly Dictionary<string, List<GameObject>> PoolDic = new Dictionary<string, List<GameObject>>();
    private static readonly HashSet<GameObject> PoolSet = new HashSet<GameObject>();
    private static readonly List<EnvNodeBase> LiveList = new List<EnvNodeBase>();
    private static readonly Dictionary<EnvBulletBase, BulletTrace> BulletDic = new Dictionary<EnvBulletBase, BulletTrace>();

    // Rows of the layout table by "level*section".
    private static Dictionary<string, SectionLayout> _layoutDic;

    public static void ShowIt(IEnvSection player, int level)
    {
        _player = player;
        _level = level;
        _isPlay = false;
        RecycleAll();

        _section = 0;
        ShaderDeformManager.InitData(level, null);
        CreateSectionRoad();
    }

    public static void PlayIt()
    {
        _isPlay = true;
    }

    /// <summary>
    /// Puts every prop away and stops the updates; the next ShowIt builds the world again.
    /// </summary>
    public static void HideIt()
    {
        _isPlay = false;
        RecycleAll();
        ShaderDeformManager.Release();
        ShaderDeformManager.ResetData();
    }

    /// <summary>
    /// Swaps the player the props follow, when the car is changed while the world is shown.
    /// </summary>
    public static void SetPlayer(IEnvSection player)
    {
        _player = player;
    }

    /// <summary>
    /// Builds the next section's road and boxes of the level; a section the layout lacks builds nothing.
    /// </summary>
    public static void CreateSectionRoad()
    {
        string key = _level + "*" + _section;
        _section++;

        Dictionary<string, SectionLayout> layoutDic = GetLayout();
        if (!layoutDic.ContainsKey(key))
        {
            return;
        }

        SectionLayout layout = layoutDic[key];
        string[] idArr = layout.PropList.Split('|');
        List<Vector3> posList = WayPointIDData.ToV3List(layout.PosList);
        for (int i = 0; i < idArr.Length; i++)
        {
            CreateProp(idArr[i], posList[i]);
        }
    }

    /// <summary>
    /// Clears every prop within range of pos: RangeClearingIt, then back to the pool. Props the
    /// clearing makes stay.
    /// </summary>
    public static void ClearRangeProp(Vector3 pos, float range)
    {
        foreach (EnvNodeBase node in new List<EnvNodeBase>(LiveList))
        {
            if (node == null || PoolSet.Contains(node.gameObject))
            {
                continue;
            }
            if (Vector3.Distance(pos, node.transform.position) <= range)
            {
                node.RangeClearingIt();
                PropRecycle(node.gameObject);
            }
        }
    }

    // A prop keeps the BaseData it had.
    public static Transform CreateProp(string id, Vector3 pos)
    {
        return CreateProp(id, null, pos, Vector3.zero, Vector3.one);
    }

    public static Transform CreateProp(string id, string baseData, Vector3 pos)
    {
        return CreateProp(id, baseData, pos, Vector3.zero, Vector3.one);
    }

    public static Transform CreateProp(string id, string baseData, Vector3 pos, Vector3 euler, Vector3 scale)
    {
        WorldAssistObjData data = EnvWorldAssistResource.WorldAssistObj[id];
        GameObject go = GetPooled(data.EID);
        if (go == null)
        {
            go = Object.Instantiate(GetPropResource(data.Path), GetPropRoot(), true);
            go.name = data.EID;
        }

        Transform tf = go.transform;
        tf.position = pos;
        tf.rotation = Quaternion.Euler(euler);
        tf.localScale = scale;
        go.SetActive(true);

        EnvNodeBase node = go.GetComponent<EnvNodeBase>();
        if (baseData != null)
        {
            node.BaseData = baseData;
        }
        LiveList.Add(node);
        EnvBulletBase bullet = node as EnvBulletBase;
        if (bullet != null)
        {
            BulletDic[bullet] = new BulletTrace(pos);
        }
        node.InitIt();
        return tf;
    }

    /// <summary>
    /// Puts a prop back in its pool: inactive at once, ReleaseIt called, under the prop root. A
    /// second call on a recycled prop does nothing.
    /// </summary>
    public static void PropRecycle(GameObject go)
    {
        if (PoolSet.Contains(go))
        {
            return;
        }
        PoolSet.Add(go);

        EnvNodeBase node = go.GetComponent<EnvNodeBase>();
        LiveList.Remove(node);
        EnvBulletBase bullet = node as EnvBulletBase;
        if (bullet != null)
        {
            BulletDic.Remove(bullet);
        }

        go.SetActive(false);
        node.ReleaseIt();
        go.transform.SetParent(GetPropRoot());

        if (!PoolDic.ContainsKey(go.name))
        {
            PoolDic.Add(go.name, new List<GameObject>());
        }
        PoolDic[go.name].Add(go);
    }

    /// <summary>
    /// Recycles go and puts the prop whose EID is name in its place.
    /// </summary>
    public static void PropRecycle_GameObject(GameObject go, string name, Vector3 pos, Vector3 euler, Vector3 scale)
    {
        PropRecycle(go);
        foreach (KeyValuePair<string, WorldAssistObjData> kvp in EnvWorldAssistResource.WorldAssistObj)
        {
            if (kvp.Value.EID.Equals(name))
            {
                CreateProp(kvp.Key, null, pos, euler, scale);
                return;
            }
        }
    }

    /// <summary>
    /// Hangs a prop back under the prop root, keeping where it is.
    /// </summary>
    public static void PropParent(GameObject go)
    {
        go.transform.SetParent(GetPropRoot());
    }

    /// <summary>
    /// Frees a prop from whatever carries it, so it moves on its own; it stays in the world.
    /// </summary>
    public static void IndependentProp(GameObject go)
    {
        go.transform.SetParent(GetPropRoot());
    }

    public static void Transfer(string baseData)
    {
        _player.EnvSectionSpaceStart(_player.EnvSectionPosition(), int.Parse(baseData));
    }

    public static void RealWorld()
    {
        _player.EnvSectionRealWordStart(_player.EnvSectionPosition());
    }

    public static void StealthSection(Vector3 position, Vector3 rotation, string baseData)
    {
        _player.EnvSectionSpaceStart(position, int.Parse(baseData));
    }

    /// <summary>
    /// The world has no sky to switch.
    /// </summary>
    public static void SelectSkyDirect(string baseData)
    {
    }

    /// <summary>
    /// Boxes still in the world; a box knocked off the road leaves when its ground check recycles it.
    /// </summary>
    public static int GetSenseBoxs()
    {
        int count = 0;
        foreach (EnvNodeBase node in LiveList)
        {
            if (node is EnvPhysicsBoxBase)
            {
                count++;
            }
        }
        return count;
    }

    private static void RecycleAll()
    {
        foreach (EnvNodeBase node in new List<EnvNodeBase>(LiveList))
        {
            if (node != null)
            {
                PropRecycle(node.gameObject);
            }
        }
        LiveList.Clear();
        BulletDic.Clear();
    }

    /// <summary>
    /// The root every prop hangs under, made on first use with the updater on it.
    /// </summary>
    private static Transform GetPropRoot()
    {
        if (_propRoot == null)
        {
            _propRoot = new GameObject("EnvSection");
            _propRoot.AddComponent<SectionUpdater>();
            Object.DontDestroyOnLoad(_propRoot);
        }
        return _propRoot.transform;
    }

    private static GameObject GetPooled(string eid)
    {
        if (!PoolDic.ContainsKey(eid) || PoolDic[eid].Count == 0)
        {
            return null;
        }
        List<GameObject> pool = PoolDic[eid];
        GameObject go = pool[pool.Count - 1];
        pool.RemoveAt(pool.Count - 1);
        PoolSet.Remove(go);
        return go;
    }

    private static GameObject GetPropResource(string path)
    {
        if (!ResourceDic.ContainsKey(path))
        {
            ResourceDic.Add(path, (GameObject)Resources.Load(path));
        }
        return ResourceDic[path];
    }

    private static Dictionary<string, SectionLayout> GetLayout()
    {
        if (_layoutDic == null)
        {
            _layoutDic = new Dictionary<string, SectionLayout>();
            JsonData jsonData = LoadJsonBase.LoadDataPath(LayoutPath);
            for (int i = 0; i < jsonData[0].Count; i++)
            {
                JsonData data = jsonData[0][i]["Data"];
                SectionLayout layout = new SectionLayout();
                layout.PropList = data["PropList"].ToString();
                layout.PosList = data["PosList"].ToString();
                _layoutDic.Add(data["Level"].ToString() + "*" + data["Section"].ToString(), layout);
            }
        }
        return _layoutDic;
    }

    private static void UpdateIt()
    {
        if (!_isPlay)
        {
            return;
        }

        Vector3 targetPos = _player.EnvSectionPosition();
        int targetState = _player.EnvSectionState();
        float targetSpeed = _player.EnvSectionSpeed();

        foreach (EnvNodeBase node in new List<EnvNodeBase>(LiveList))
        {
            if (node != null && !PoolSet.Contains(node.gameObject))
            {
                node.UpdateLogic(targetPos, targetState, targetSpeed);
            }
        }

        ShaderDeformManager.ScriptLogic(targetState);
    }

    /// <summary>
    /// The contact dispatcher: each bullet's path since the last frame is cast against the box
    /// triggers (layer 12) and the ground (layer 13), and every new contact calls the hit methods
    /// the bullet's kind implies. Each collider counts once per flight.
    /// </summary>
    private static void ContactIt()
    {
        if (!_isPlay)
        {
            return;
        }

        List<EnvBulletBase> bulletList = new List<EnvBulletBase>(BulletDic.Keys);
        foreach (EnvBulletBase bullet in bulletList)
        {
            if (!BulletDic.ContainsKey(bullet))
            {
                continue;
            }
            BulletTrace trace = BulletDic[bullet];
            Vector3 from = trace.LastPos;
            Vector3 to = bullet.transform.position;
            trace.LastPos = to;
            float distance = Vector3.Distance(from, to);
            if (distance <= 0f)
            {
                continue;
            }

            RaycastHit[] hitArr = Physics.RaycastAll(from, (to - from) / distance, distance, ContactLayerMask);
            System.Array.Sort(hitArr, (a, b) => Vector3.Distance(from, a.point).CompareTo(Vector3.Distance(from, b.point)));
            foreach (RaycastHit hit in hitArr)
            {
                // A hit that recycled the bullet ends its flight.
                if (!BulletDic.ContainsKey(bullet))
                {
                    break;
                }
                Transform hitTf = hit.transform;
                if (trace.HitList.Contains(hitTf))
                {
                    continue;
                }
                trace.HitList.Add(hitTf);

                if (hitTf.gameObject.layer == GroundLayer)
                {
                    bullet.GroundIt();
                }
                else
                {
                    EnvPhysicsBoxTrigger boxTrigger = hitTf.GetComponent<EnvPhysicsBoxTrigger>();
                    if (boxTrigger != null && boxTrigger.TriggerParent)
                    {
                        EnvPhysicsBoxBase box = boxTrigger.TriggerParent.GetComponent<EnvPhysicsBoxBase>();
                        if (box != null)
                        {
                            // The bullet meets the box where its path enters the trigger.
                            bullet.transform.position = hit.point;
                            trace.LastPos = hit.point;
                            // A bullet a group carries moves with the group, not by its own body.
                            Vector3 velocity = bullet.transform.parent == _propRoot.transform ? bullet._rbody.velocity : (to - from) / Time.deltaTime;
                            HitBox(bullet, box, boxTrigger.gameObject, velocity);
                            // The rest of the path is cast from here next frame.
                            break;
                        }
                    }
                }
            }
        }
    }

    private static void HitBox(EnvBulletBase bullet, EnvPhysicsBoxBase box, GameObject boxTrigger, Vector3 velocity)
    {
        // The trick bullet swallows pieces in its own Update.
        if (bullet.PropType == EnvPropType.BulletTrick)
        {
            return;
        }

        // The push the rigidbodies' collision would give: the bullet's velocity passes to the box.
        if (bullet.UseRigbody)
        {
            box.GetComponent<Rigidbody>().AddForce(velocity, ForceMode.VelocityChange);
        }

        if (box.PropType == EnvPropType.PhysicsBoxRed)
        {
            box.ExplosionIt();
        }
        else if (box.PropType == EnvPropType.physicsBoxTranslucent)
        {
            box.TranslucentIt();
        }
        else
        {
            box.NormalIt();
        }

        switch (bullet.PropType)
        {
            case EnvPropType.BulletExplode:
                bullet.ExplosionIt();
                break;
            case EnvPropType.BulletChain:
                bullet.ChainIt(boxTrigger);
                break;
            case EnvPropType.BulletMagnet:
                // The magnet holds on to what it touches and pulls it in its own Update.
                bullet.NormalStrike();
                break;
            case EnvPropType.BulletGemini:
                // A twin bullet leaves its group at the box and bounces off it as any bullet does.
                bullet.GetRidOfReflection();
                break;
            default:
                bullet.StrikeIt();
                break;
        }
    }

    private class SectionLayout
    {
        public string PropList;
        public string PosList;
    }

    private class BulletTrace
    {
        public Vector3 LastPos;
        public readonly List<Transform> HitList = new List<Transform>();

        public BulletTrace(Vector3 pos)
        {
            LastPos = pos;
        }
    }

    /// <summary>
    /// EnvSection is static, so this object on its root drives it every frame.
    /// </summary>
    private class SectionUpdater : MonoBehaviour
    {
        private void Update()
        {
            UpdateIt();
        }

        private void LateUpdate()
        {
            ContactIt();
        }
    }
}
