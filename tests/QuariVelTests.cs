/*
 * Checks the mod's flag-switching controller and its two triggers against the stub level by
 * reading Session.Flags after frames and trigger entries. Each test builds its level through Load,
 * advances it with single Update calls or with Run, and compares the whole flag set, so any extra
 * flag fails the test.
 */
using System;
using Celeste.Mod.QuariVel.Entities;
using Celeste.Mod.QuariVel.Triggers;
using Microsoft.Xna.Framework;
using Monocle;
using Xunit;

namespace Celeste.Mod.QuariVel.Tests
{
    public class QuariVelTests
    {
        // Does the loader's part: loads the module with a fresh session and places the entities.
        private static Level Load(params Entity[] entities)
        {
            var module = new QuariVelModule();
            module._Session = (EverestModuleSession)Activator.CreateInstance(module.SessionType);
            var level = new Level();
            foreach (Entity entity in entities)
            {
                level.Add(entity);
            }
            return level;
        }

        private static void Run(Level level, int seconds)
        {
            // Time is counted in 100 ns ticks. At 170000 ticks a frame, one second counted from
            // time 170000 ends at 10170000, which takes 59 frames and overshoots by 30000 ticks.
            long end = level.Session.Time + seconds * 10000000L;
            while (level.Session.Time < end)
            {
                level.Update();
            }
        }

        private static EntityData Data(params string[] keysAndValues)
        {
            var data = new EntityData();
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                // Keys and values alternate, so Data("interval", "1") stores the string "1" under
                // interval. An odd count throws when it reads i + 1.
                data.Values[keysAndValues[i]] = keysAndValues[i + 1];
            }
            return data;
        }

        private static PeriodicFlagSwitchController Controller(string flagNames) =>
            new PeriodicFlagSwitchController(Data("flagNames", flagNames, "interval", "1"), Vector2.Zero);

        [Fact]
        public void Controller_SetsFirstFlag_ThenSwitchesToAnotherEachInterval()
        {
            Level level = Load(Controller("a,b,c"));
            // One frame runs before the first check, and the whole set must then equal just a.
            level.Update();
            Assert.Equal(new[] { "a" }, level.Session.Flags);

            string last = "a";
            for (int i = 0; i < 3; i++)
            {
                // Each second only a change of flag is required, not a fixed order through a, b
                // and c.
                Run(level, 1);
                string flag = Assert.Single(level.Session.Flags);
                Assert.Contains(flag, new[] { "a", "b", "c" });
                Assert.NotEqual(last, flag);
                last = flag;
            }
        }

        [Fact]
        public void Controller_WithOneFlagOrNoInterval_NeverSwitches()
        {
            Level level = Load(Controller("a"));
            Run(level, 2);
            Assert.Equal(new[] { "a" }, level.Session.Flags);

            // No interval key is given here, and the flag is still expected to stay a after two
            // seconds.
            level = Load(new PeriodicFlagSwitchController(Data("flagNames", "a,b"), Vector2.Zero));
            Run(level, 2);
            Assert.Equal(new[] { "a" }, level.Session.Flags);
        }

        [Fact]
        public void Triggers_LockOnTheirFlag_ThenUnlockAwayFromIt()
        {
            var deactivate = new DeactivateFlagSwitchControllerTrigger(Data("flagName", "b"), Vector2.Zero);
            var activate = new ActivateFlagSwitchControllerTrigger(Data(), Vector2.Zero);
            Level level = Load(Controller("a,b"), Controller("c"), deactivate, activate);
            var player = new Player(Vector2.Zero);
            level.Update();

            // After entering the deactivate trigger, b must be the only flag, so the second
            // controller's c is expected to be off as well.
            deactivate.OnEnter(player);
            Assert.Equal(new[] { "b" }, level.Session.Flags);
            for (int i = 0; i < 2; i++)
            {
                Run(level, 1);
                Assert.Equal(new[] { "b" }, level.Session.Flags);
            }

            // After the activate trigger, one second is enough for the a,b controller to move away
            // from b.
            activate.OnEnter(player);
            Run(level, 1);
            Assert.Equal(new[] { "a" }, level.Session.Flags);
        }
    }
}
