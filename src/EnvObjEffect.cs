/*
 * Hides its game object after it has been enabled for longer than MaxEffectTime, then passes it to
 * the effect spawner's DespawnEffect when a spawner instance exists.
 */
using UnityEngine;

public class EnvObjEffect : MonoBehaviour {

    public float MaxEffectTime = 1f;
    private float _curEffectTime;

    private void OnEnable()
    {
        // Resetting here gives each reuse a full lifetime.
        _curEffectTime = 0f;
    }
    // Update is called once per frame
    void Update () {
        _curEffectTime += Time.deltaTime;
        if (_curEffectTime > MaxEffectTime)
        {
            _curEffectTime = 0f;
            gameObject.SetActive(false);
            if (EnvSpawnDic.GetEffectInstance() != null)
            {
                EnvSpawnDic.GetEffectInstance().DespawnEffect(gameObject); 
            }
        }
    }
}
