/*
 * Three timed boosts (freeze time, movement speed, work speed), each with a cooldown timer and an
 * active timer. Every frame both timers fall by the game time step. UseBoost works only once the
 * cooldown has run out; it then starts 10 s of activity and a fresh 30 s cooldown and raises
 * event_boostUsed. The speed coefficients double while their boost is active.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class BoostsManager : wqLocalSingletonBehaviour<BoostsManager>
    {
        public const float CooldownTime = 30f;
        public const float ActiveTime = 10f;

        public enum BoostType
        {
            None,
            FreezeTime,
            MovementSpeed,
            WorkSpeed
        }

        public class Boost
        {
            /// <summary>
            /// Starting at the full cooldown means no boost can be used during the first 30 s of
            /// game time.
            /// </summary>
            public float RemainingCooldownTime = CooldownTime;
            public float RemainingActiveTime;

            public bool isReadyToUse
            {
                get { return RemainingCooldownTime <= 0; }
            }

            public bool isActive
            {
                get { return RemainingActiveTime > 0; }
            }
        }

        public event Action<BoostType> event_boostUsed;

        /// <summary>
        /// The dictionary has no entry for None, so UseBoost(None) or a lookup of None throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<BoostType, Boost> boosts = new Dictionary<BoostType, Boost>
        {
            { BoostType.FreezeTime, new Boost() },
            { BoostType.MovementSpeed, new Boost() },
            { BoostType.WorkSpeed, new Boost() }
        };

        public float MovementSpeedCoeff
        {
            get { return boosts[BoostType.MovementSpeed].isActive ? 2f : 1f; }
        }

        public float WorkSpeedCoeff
        {
            get { return boosts[BoostType.WorkSpeed].isActive ? 2f : 1f; }
        }

        void Update()
        {
            foreach (var boost in boosts.Values)
            {
                // Neither timer stops at zero; they keep falling below it, which still reads as
                // ready and inactive.
                boost.RemainingCooldownTime -= AppTimer.I.gameDTime;
                boost.RemainingActiveTime -= AppTimer.I.gameDTime;
            }
        }

        public void UseBoost(BoostType type)
        {
            var boost = boosts[type];
            if (!boost.isReadyToUse)
            {
                return;
            }
            // Example: a boost used at game time 40 s doubles its speed until 50 s and can be used
            // again from 70 s.
            boost.RemainingActiveTime = ActiveTime;
            boost.RemainingCooldownTime = CooldownTime;
            // The event is raised only when the boost was actually started, not when the call was
            // refused during cooldown.
            if (event_boostUsed != null)
            {
                event_boostUsed(type);
            }
        }
    }
}
