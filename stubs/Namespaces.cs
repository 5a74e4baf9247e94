// Stand-in for the namespaces HedgehogTeam.EasyTouch, EnvPath and SimpleJson: the code imports them and uses nothing from them.
namespace HedgehogTeam.EasyTouch
{
    internal class EasyTouchStandIn
    {
    }
}

namespace EnvPath
{
    internal class EnvPathStandIn
    {
    }
}

namespace SimpleJson
{
    internal class SimpleJsonStandIn
    {
    }
}
