// Stand-in for the engine's random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>A whole number from min up to, not including, max.</summary>
        public static int Range(int _min, int _max)
        {
            return _max <= _min ? _min : _random.Next(_min, _max);
        }
    }
}
