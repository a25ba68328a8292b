/*
 * Per-session lock state that the triggers write and the controller reads.
 */
namespace Celeste.Mod.QuariVel
{
    public class QuariVelModuleSession : EverestModuleSession
    {
        public bool flagSwitchControllerLocked = false;
        public string flagSwitchControllerLockedFlag = "";
    }
}
