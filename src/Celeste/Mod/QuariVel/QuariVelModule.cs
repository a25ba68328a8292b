/*
 * Everest module entry point for the mod. It exposes typed static accessors for settings, session
 * and save data by casting the base fields to this mod's types. The constructor stores Instance,
 * which those accessors need, and turns on verbose logging under the module's name.
 */
using System;

namespace Celeste.Mod.QuariVel
{
    public class QuariVelModule : EverestModule
    {
        public static QuariVelModule Instance { get; private set; }

        public override Type SettingsType => typeof(QuariVelModuleSettings);
        public static QuariVelModuleSettings Settings => (QuariVelModuleSettings)Instance._Settings;

        public override Type SessionType => typeof(QuariVelModuleSession);
        public static QuariVelModuleSession Session => (QuariVelModuleSession)Instance._Session;

        public override Type SaveDataType => typeof(QuariVelModuleSaveData);
        public static QuariVelModuleSaveData SaveData => (QuariVelModuleSaveData)Instance._SaveData;

        public QuariVelModule()
        {
            Instance = this;

            Logger.SetLogLevel(nameof(QuariVelModule), LogLevel.Verbose);
        }

        public override void Load()
        {
        }

        public override void Unload()
        {
        }
    }
}
