/*
 * Trigger that, when the player enters, locks the periodic controllers onto a configured flag. It
 * sets the lock, records the flag name, and has every tracked controller clear its flags and point
 * its index at that flag.
 */
using Celeste.Mod.Entities;
using Celeste.Mod.QuariVel.Entities;
using Microsoft.Xna.Framework;

namespace Celeste.Mod.QuariVel.Triggers
{
    [CustomEntity("QuariVel/DeactivateFlagSwitchControllerTrigger")]
    public class DeactivateFlagSwitchControllerTrigger : Trigger
    {
        private readonly string flagName;

        public DeactivateFlagSwitchControllerTrigger(EntityData data, Vector2 offset)
            : base(data, offset)
        {
            flagName = data.Attr("flagName", "");
        }

        public override void OnEnter(Player player)
        {
            base.OnEnter(player);
            QuariVelModule.Session.flagSwitchControllerLocked = true;
            QuariVelModule.Session.flagSwitchControllerLockedFlag = flagName;

            foreach (PeriodicFlagSwitchController controller in Scene.Tracker.GetEntities<PeriodicFlagSwitchController>())
            {
                controller.DeactivateAllFlags();
                controller.UpdateCurrentFlagToLocked();
            }
            // Set last, because DeactivateAllFlags above would turn this flag off if it appears in
            // a controller's list.
            SceneAs<Level>().Session.SetFlag(flagName);
        }
    }
}
