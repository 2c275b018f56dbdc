/*
 * Implements a touchable stone that advances its StoneBehaviour one step per touch, plays a sound,
 * and waits while that step is playing. Once the behaviour reaches its end, it registers a
 * temporary scene block keyed by the object's name. Init must run first, because the touch,
 * readiness and hit checks use the components it binds. TestHit checks a point against the block's
 * rect on the XZ plane.
 */
using scenario;
using UnityEngine;
using System.Collections;

namespace static_obj
{
    class Stone : StaticObjBase
    {
        private StoneConfig _config;
        private StoneBehaviour _stone_bhv;
        private BlockBehaviour _block_bhv;

        [PreBuildStage("collect", false)]
        public static void CollectDepends(object pack)
        {
            CAssetBuildSys.AddAudio(50048);
            CAssetBuildSys.AddAudio(50049);
        }

        public void Init(StoneConfig cfg)
        {
            _config = cfg;
            _config.Reset();

            _stone_bhv = this.gameObject.GetComponent<StoneBehaviour>();
            _stone_bhv.Reset();

            _block_bhv = this.gameObject.GetComponentInChildren<BlockBehaviour>();
        }

        public override bool IsReady
        {
            get
            {
                // Touchable only while the stone still has steps left.
                return !_stone_bhv.IsEnd && base.IsReady;
            }
        }

        protected override IEnumerator  _OnTouch()
        {
            if (!_stone_bhv.IsEnd)
            {
                _stone_bhv.Next();

                // Asked after Next() has advanced the behaviour.
                int audio = IsLastHit(_stone_bhv) ? 33003 : 50049;

                SoundManager.PlaySound(0, transform.position, audio);

                // Polls until the step finishes playing before checking for the end.
                while (_stone_bhv.IsPlaying)
                {
                    yield return 100;
                }

                if (_stone_bhv.IsEnd)
                    SetBlock(true);
            }
        }

        private static bool IsLastHit(object bhv)
        {
            return (bhv as StoneBehaviour).NextIsLast();
        }

        private void SetBlock(bool bset)
        {
            // True adds the block and false removes it, both under the same "stone_" plus name
            // key.
            bool is_static = !bset;
            if (is_static)
            {
                PluginMM.scene.RemoveTempBlock("stone_" + base.name);
            }
            else
            {
                Rect rc = _block_bhv.GetBlockRect();

                PluginMM.scene.AddTempBlock("stone_" + base.name, rc, _config.block_value, 99, false);
            }
        }

        public bool TestHit(Vector3 pos,float target_radius)
        {
            Rect rc = _block_bhv.GetBlockRect();
            rc = rc.Offset(target_radius);
            // The rect is read as X/Z, so the point's height is ignored.
            Vector2 xz = new Vector2(pos.x, pos.z);
            bool include = rc.Contains(xz);
            return include;
        }
    }
}
