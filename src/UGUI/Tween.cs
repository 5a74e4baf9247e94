namespace UGUI
{
    /// <summary>
    /// Tween enums shared by the tweeners.
    /// </summary>
    public static class Tween
    {
        /// <summary>
        /// Play direction; UITweenerBase.direction reports Forward or Reverse.
        /// </summary>
        public enum Direction
        {
            Reverse = -1,
            Toggle = 0,
            Forward = 1,
        }
    }
}
