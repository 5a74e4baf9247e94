/*
 * Empty subclass of EnvItemBase that both goalkeeper AI classes derive from.
 */
using UnityEngine;

public class EnvAiBase : EnvItemBase
{
}
