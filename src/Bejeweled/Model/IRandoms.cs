/*
 * Seedable random source with float and int Range overloads; IModelBoard exposes one as Randoms.
 */
using System;

namespace Bejeweled.Model
{
    public interface IRandoms
    {
        void Seed(int seed);

        float Range(float min, float max);
        int Range(int min, int max);
    }
}
