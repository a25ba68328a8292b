/*
 * Save data type registered by the module. It holds no fields.
 */
namespace Celeste.Mod.QuariVel
{
    public class QuariVelModuleSaveData : EverestModuleSaveData
    {
    }
}
