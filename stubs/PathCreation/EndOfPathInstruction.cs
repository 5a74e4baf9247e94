// Stand-in for PathCreation.EndOfPathInstruction: what a follower does past the end of a path.
namespace PathCreation
{
    public enum EndOfPathInstruction
    {
        Loop,
        Reverse,
        Stop
    }
}
