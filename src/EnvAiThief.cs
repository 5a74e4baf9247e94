/*
 * Moves an object forward along its own forward axis once it becomes visible, creating a
 * GeneratorID prop at its position on a timer while it moves. The movement speed is TargetSpeed,
 * which UpdateLogic supplies, multiplied by SpeedMul. Once the object has advanced more than
 * DisappearDistance in z from where visibility began, it hands itself to EnvSection.PropRecycle.
 */
using UnityEngine;

public class EnvAiThief : EnvAiBase
{
    public bool UseMove = false;
    public float SpeedMul = 1f;
    public float DisappearDistance = 200f;
    public string GeneratorID = string.Empty;
    public float MaxGeneratorTime = 0.5f;

    private float curGeneratorTime = 0f;


    private Vector3 _localPos;

    private bool _beginFlag = false;
    public override void InitIt()
    {
        base.InitIt();
        _beginFlag = false;
        curGeneratorTime = 0f;
    }

    public override void VisibleBegine()
    {
        base.VisibleBegine();
        _beginFlag = true;
        _localPos = gameObject.transform.position;
    }
    private bool _checkMove = true;
    public override void Update()
    {
        base.Update();
        if (_beginFlag)
        {
            if (UseMove&&_checkMove)
            {
                transform.Translate(Vector3.forward * TargetSpeed * SpeedMul * Time.deltaTime);

                curGeneratorTime += Time.deltaTime;
                if (curGeneratorTime> MaxGeneratorTime)
                {
                    curGeneratorTime = 0f;
                    EnvSection.CreateProp(GeneratorID, transform.position);
                }
                     
                // Only forward z travel counts: starting at z = 10 with the default 200, recycling
                // starts once z exceeds 210, and moving backwards never triggers it.
                if ((transform.position.z- _localPos.z)> DisappearDistance)
                {
                    EnvSection.PropRecycle(gameObject);
                }

            }
        }
    }
}
