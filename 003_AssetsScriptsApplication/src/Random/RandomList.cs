/*
 * Deals each integer from min up to but excluding max once in shuffled order, refilling with a new
 * shuffle whenever all have been taken.
 */
using System;
using System.Collections.Generic;


namespace Assets.Scripts.Application.Random
{
    public class RandomList
    {
        public List<int> List = new List<int>();
        private int _max;
        private int _min;
        private int _shuffle;

        public RandomList(int min, int max, int shuffle = 32)
        {
            Generator(min, max, shuffle);
        }

        void Generator(int min, int max, int shuffle)
        {
            // Upper bound is exclusive: min 3, max 6 gives num 3 and values 3, 4, 5.
            var num = max - min;
            var array = new int[num];
            for (var i = 0; i < num; i++)
            {
                array[i] = min + i;
            }

            var random = new System.Random();
            // Swaps random pairs shuffle times, so with few swaps some values may keep their
            // place.
            for (var i = 0; i < shuffle; i++)
            {
                var ran1 = random.Next(num);
                var ran2 = random.Next(num);
                var tmp = array[ran1];
                array[ran1] = array[ran2];
                array[ran2] = tmp;
            }
            for (var i = 0; i < num; i++)
            {
                List.Add(array[i]);
            }

            _min = min;
            _max = max;
            _shuffle = shuffle;
        }

        public int Next()
        {
            if (List.Count == 0)
            {
                // Rebuilds from the stored bounds, so Next keeps returning values.
                Generator(_min, _max, _shuffle);
            }

            var value = List[0];
            List.RemoveAt(0);
            return value;
        }
    }
}
