/*
 * Trigger that clears the session lock when the player enters. PeriodicFlagSwitchController then
 * resumes random switching at its next interval. Flags that are already set stay as they are.
 */
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;

namespace Celeste.Mod.QuariVel.Triggers
{
    [CustomEntity("QuariVel/ActivateFlagSwitchControllerTrigger")]
    public class ActivateFlagSwitchControllerTrigger : Trigger
    {
        public ActivateFlagSwitchControllerTrigger(EntityData data, Vector2 offset)
            : base(data, offset)
        {
        }

        public override void OnEnter(Player player)
        {
            base.OnEnter(player);
            QuariVelModule.Session.flagSwitchControllerLocked = false;
        }
    }
}
