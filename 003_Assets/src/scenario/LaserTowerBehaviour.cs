/*
 * Draws a laser effect between every pair of given positions, reusing a pool of effect objects.
 * Each update marks every pooled effect unused, claims one per pair, and hides those left unused.
 * ClearTowers destroys the whole pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace scenario
{
    class LaserTowerBehaviour : MonoBehaviour
    {
        List<LaserEffectBehaviour> _eft_list;

        void Awake()
        {
            _eft_list = new List<LaserEffectBehaviour>();
        }
        
        public void ClearTowers()
        {
            foreach (var item in _eft_list)
            {
                Destroy(item.gameObject);
            }
            // Emptying the list keeps GetFreeEffect from returning destroyed effects.
            _eft_list.Clear();
        }

        public void UpdateTowners(List<Vector3> pos_list)
        {
            foreach (var item in _eft_list)
            {
                item.used = false;
            }

            int num = pos_list.Count;

            // With n positions this covers n(n-1)/2 pairs, e.g. 4 positions give 6 effects.
            for (int i = 0; i < num; i++)
            {
                for (int j = i + 1; j < num; j++)
                {
                    // Pair (2, 5) gives 2005; keys stay distinct while j is below 1000.
                    int index = i * 1000 + j;
                    var effect = GetFreeEffect();
                    effect.Show(index, pos_list[i], pos_list[j]);
                    // Must follow the claim at once, or the next GetFreeEffect returns this same
                    // effect.
                    effect.used = true;
                }
            }

            foreach (var item in _eft_list)
            {
                if (!item.used)
                    item.Hide();
            }
        }

        LaserEffectBehaviour GetFreeEffect()
        {
            var effect = _eft_list.Find(x => x.used == false);

            if (effect == null)
            {
                // The new object is a child of this tower and is added to the pool.
                var obj = new GameObject("laser_effect");
                obj.transform.SetParent(transform, false);
                effect = obj.AddComponent<LaserEffectBehaviour>();
                effect.Init();
                _eft_list.Add(effect);
            }

            return effect;
        }

    }
}
