/*
 * Environment section contract: position, speed and state queries, plus space and real-world
 * start/end notices.
 */
using UnityEngine;

public interface IEnvSection
{
    Vector3 EnvSectionPosition();
    float EnvSectionSpeed();
    int EnvSectionState();

    void EnvSectionSpaceStart(Vector3 pos, int baseData);
    void EnvSectionSpaceEnd(Vector3 pos);
    void EnvSectionRealWordStart(Vector3 pos);
    void EnvSectionRealWordEnd(Vector3 pos);
}
