// Stand-in for the game and its loader: the loader's module types, logger and entity attribute.
using System;
using System.Collections.Generic;

namespace Celeste.Mod
{
    public abstract class EverestModule
    {
        public EverestModuleSettings _Settings;
        public EverestModuleSession _Session;
        public EverestModuleSaveData _SaveData;

        public virtual Type SettingsType => null;
        public virtual Type SessionType => null;
        public virtual Type SaveDataType => null;

        public abstract void Load();

        public abstract void Unload();
    }

    public class EverestModuleSettings
    {
    }

    public class EverestModuleSession
    {
    }

    public class EverestModuleSaveData
    {
    }

    /// <summary>
    /// Only Verbose is defined here, while Everest's LogLevel has further levels such as Info and
    /// Error.
    /// </summary>
    public enum LogLevel
    {
        Verbose
    }

    public static class Logger
    {
        private static readonly Dictionary<string, LogLevel> levels = new Dictionary<string, LogLevel>();

        public static void SetLogLevel(string tag, LogLevel level) => levels[tag] = level;
    }
}

namespace Celeste.Mod.Entities
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomEntityAttribute : Attribute
    {
        public readonly string[] IDs;

        public CustomEntityAttribute(params string[] ids) => IDs = ids;
    }
}
