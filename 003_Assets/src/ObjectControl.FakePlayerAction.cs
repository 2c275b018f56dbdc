/*
 * Runs a fake-player spawner as a hand-written enumerator that is meant to be stepped repeatedly.
 * On its first step it registers ClearFakePlayers with Task.SetLeave. On every step, if the
 * display flag is on and the count is positive, it adds at most one fake player until the list
 * reaches that count. Each player gets a random appearance node, a gender value of 1 or 2, a
 * nickname and an optional pet. Two smaller enumerators sit beside it: ri finishes on its first
 * step, and rj yields its duration once and then removes its object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

internal partial class ObjectControl : Control
{
    // 假玩家的刷新任务（状态机见 rh）
    private IEnumerator _UpdateFakePlayerAction()
    {
        // Only builds the state machine at state 0 with its owner set; no spawning runs until
        // MoveNext is called.
        rh r = new rh();
        r.dyv = this;
        return r;
    }

    private sealed partial class rh : IEnumerator<object>, IEnumerator, IDisposable
    {
        /// <summary>
        /// Value reported by Current; every step of rh leaves it null.
        /// </summary>
        private object dyt;
        /// <summary>
        /// 0 means not started and 1 or 2 mean waiting between steps; any other value makes
        /// MoveNext return false.
        /// </summary>
        private int dyu;
        public ObjectControl dyv;

        bool IEnumerator.MoveNext()
        {
            switch (this.dyu)
            {
                case 0:
                    this.dyu = -1;
                    // This runs once, then control falls through to the spawn check in the same
                    // step.
                    Task.SetLeave(new Action(this.dyv.ClearFakePlayers));
                    break;

                case 1:
                case 2:
                    this.dyu = -1;
                    break;

                default:
                    return false;
            }

            // When the feature is off or the count is zero, the step still yields with state 1, so
            // the check repeats every step.
            if (this.dyv._is_client_show_robot && (this.dyv._client_show_robot_num > 0))
            {
                // Adds a single player per step; once the list is full, steps only yield.
                if (this.dyv._fake_player_list.Count < this.dyv._client_show_robot_num)
                {
                    int index = UnityEngine.Random.Range(0, this.dyv._fake_player_appear_nodes.Count);
                    // Integer Random.Range excludes its maximum, so randGen is 1 or 2 and index is
                    // below the node count.
                    int randGen = UnityEngine.Random.Range(1, 3);
                    int nick_index = UnityEngine.Random.Range(0, 499);
                    if (randGen == 1)
                    {
                        // nick_index starts in 0..498; with randGen 1 it shifts to 500..998. For
                        // example, a draw of 17 with randGen 1 reads entry 517, so each randGen
                        // value uses its own half of the list.
                        nick_index += 500;
                    }
                    Vector3 pos = VectorUtils.VECTOR3(this.dyv._fake_player_appear_nodes[index]);
                    ObjBehaviour obj = this.dyv.AddFakePlayer(pos, randGen, DB.FakePlayerNickList[nick_index].nick);
                    this.dyv._fake_player_list.Add(obj);
                    int pet_id = this.dyv._fake_player_pet_ids[UnityEngine.Random.Range(0, this.dyv._fake_player_pet_ids.Count)];
                    // A pet id of zero or less means this player gets no pet.
                    if (pet_id > 0)
                    {
                        Vector2 pet_pos = PluginMM.scene.GetRandomPos(pos.x, pos.z, 3f, 4f);
                        this.dyv.AddFakePlayerPet(obj, pet_id, VectorUtils.VECTOR3(pet_pos));
                    }
                }
                this.dyt = null;
                // States 1 and 2 resume the same way; they only record which branch ran last.
                this.dyu = 2;
                return true;
            }

            this.dyt = null;
            this.dyu = 1;
            return true;
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.dyt;
            }
        }

        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            // Restarting needs a new enumerator from _UpdateFakePlayerAction.
            throw new NotSupportedException();
        }

        void IDisposable.Dispose()
        {
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.dyt;
            }
        }
    }

    /// <summary>
    /// MoveNext returns false on every call, so this yields nothing; obj and dyy are never read.
    /// </summary>
    private sealed class ri : IEnumerator<object>, IEnumerator, IDisposable
    {
        private object current;
        private int state;
        public ObjectControl dyy;
        public ObjBehaviour obj;

        bool IEnumerator.MoveNext()
        {
            if (this.state == 0)
            {
                this.state = -1;
            }
            return false;
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        void IDisposable.Dispose()
        {
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }
    }

    /// <summary>
    /// Yields duration once as Current, then on the next step removes obj by its aoi_id.
    /// </summary>
    private sealed class rj : IEnumerator<object>, IEnumerator, IDisposable
    {
        private object current;
        private int state;
        public ObjectControl dzb;
        public ObjBehaviour obj;
        public int duration;

        bool IEnumerator.MoveNext()
        {
            switch (this.state)
            {
                case 0:
                    this.state = -1;
                    this.current = this.duration;
                    this.state = 1;
                    return true;

                case 1:
                    this.state = -1;
                    // A null obj ends the enumerator without removing anything.
                    if (this.obj != null)
                    {
                        PluginMM.obj.RemoveObject(this.obj.Data.aoi_id, true);
                    }
                    return false;

                default:
                    return false;
            }
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        void IDisposable.Dispose()
        {
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }
    }
}
