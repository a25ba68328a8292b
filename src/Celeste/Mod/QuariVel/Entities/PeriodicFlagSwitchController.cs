/*
 * Keeps exactly one flag from a comma-separated list on, switching at random to a different one
 * every interval seconds of session time. When session time is zero it resets to the first flag.
 * Switching is skipped while the module session is locked. The deactivate trigger calls
 * DeactivateAllFlags and UpdateCurrentFlagToLocked so that the next switch avoids the locked flag.
 */
using System;
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste.Mod.QuariVel.Entities
{
    [CustomEntity("QuariVel/PeriodicFlagSwitchController")]
    [Tracked]
    public class PeriodicFlagSwitchController : Entity
    {
        private readonly string[] flagNames;
        private readonly int interval;
        /// <summary>
        /// Static, so all controller instances share it, and it keeps its value between rooms until
        /// session time is zero again.
        /// </summary>
        private static int currentFlagIndex;
        private readonly Random random;

        public PeriodicFlagSwitchController(EntityData data, Vector2 offset)
            : base(data.Position + offset)
        {
            flagNames = data.Attr("flagNames", "").Split(",");
            interval = data.Int("interval");
            random = new Random();
        }

        public override void Update()
        {
            base.Update();
            // Session.Time is in ticks. A switch fires when the remainder after dividing by
            // interval seconds is under 170000 ticks (17 ms). For example, interval 5 gives a
            // period of 50,000,000 ticks.
            if (SceneAs<Level>().Session.Time == 0)
            {
                currentFlagIndex = 0;
                if (flagNames.Length > 0)
                {
                    SceneAs<Level>().Session.SetFlag(flagNames[currentFlagIndex]);
                }
            }
            else if (interval != 0 && SceneAs<Level>().Session.Time % (interval * TimeSpan.TicksPerSecond) < 170000)
            {
                if (!QuariVelModule.Session.flagSwitchControllerLocked)
                {
                    SwitchFlags();
                }
            }
        }

        private void SwitchFlags()
        {
            // The pick loop below needs at least two names, or it could never find an index other
            // than the current one.
            if (flagNames.Length > 1)
            {
                DeactivateAllFlags();
                while (true)
                {
                    int newIndex = random.Next(flagNames.Length);
                    if (newIndex != currentFlagIndex)
                    {
                        currentFlagIndex = newIndex;
                        break;
                    }
                }
                SceneAs<Level>().Session.SetFlag(flagNames[currentFlagIndex]);
            }
        }

        public void DeactivateAllFlags()
        {
            foreach (string flag in flagNames)
            {
                SceneAs<Level>().Session.SetFlag(flag, false);
            }
        }

        /// <summary>
        /// If the locked flag is not in this list, the index stays unchanged.
        /// </summary>
        public void UpdateCurrentFlagToLocked()
        {
            string flag = QuariVelModule.Session.flagSwitchControllerLockedFlag;
            int index = Array.IndexOf(flagNames, flag);
            if (index != -1) {
                currentFlagIndex = index;
            }
        }
    }
}
