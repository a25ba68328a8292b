/*
 * Settings type registered by the module. It defines no options.
 */
namespace Celeste.Mod.QuariVel
{
    public class QuariVelModuleSettings : EverestModuleSettings
    {
    }
}
