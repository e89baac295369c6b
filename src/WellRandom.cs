/*
 * Seedable pseudo-random generator over a 16-entry state ring; GetRandom reduces each raw value
 * into a range that starts at _min.
 */
using UnityEngine;

public class WellRandom
{
    int _index = 0;
    long[] _state = new long[16];

    public WellRandom()
    {
    }

    public WellRandom(long _seed)
    {
        this.SetSeed(_seed);
    }

    public void SetSeed(long _seed)
    {
        _index = 0;

        for (int i = 0; i < _state.Length; ++i)
        {
            _state[i] = _seed + i * 90;
        }
    }

    public int GetRandom(int _min, int _max)
    {
        // The span is at least 1, so GetRandom(3, 3) returns 3; otherwise results run from _min up
        // to _max - 1.
        return _min + Mathf.Abs((int)(WellRng512() % Mathf.Max(1, (_max - _min))));
    }

    private long WellRng512()
    {
        long a, b, c, d;

        a = _state[_index];
        c = _state[(_index + 13) & 15];
        b = a ^ c ^ (a << 16) ^ (c << 15);

        c = _state[(_index + 9) & 15];
        c ^= (c >> 11);

        a = _state[_index] = b ^ c;

        d = a ^ ((a << 5) & 0xda442d20);
        _index = (_index + 15) & 15;
        a = _state[_index];
        _state[_index] = a ^ b ^ d ^ (a << 2) ^ (b << 18) ^ (c << 28);

        return _state[_index];
    }
}
