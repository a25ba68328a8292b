// Stand-in for the game and its loader: a level that runs frames, its session and map data.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste
{
    public class Level : Scene
    {
        public readonly Session Session = new Session();

        // One frame: every entity updates, then 17 ms of session time pass.
        public void Update()
        {
            foreach (Entity entity in Entities.ToArray())
            {
                entity.Update();
            }
            Session.Time += 170000;
        }
    }

    public class Session
    {
        public long Time;
        public readonly HashSet<string> Flags = new HashSet<string>();

        public void SetFlag(string flag, bool setTo = true)
        {
            if (setTo)
            {
                Flags.Add(flag);
            }
            else
            {
                Flags.Remove(flag);
            }
        }
    }

    public class EntityData
    {
        public string Name;
        public Vector2 Position;
        public Dictionary<string, object> Values = new Dictionary<string, object>();

        public string Attr(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out object value) ? value.ToString() : defaultValue;

        public int Int(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out object value) ? Convert.ToInt32(value) : defaultValue;
    }

    public class Trigger : Entity
    {
        /// <summary>
        /// Celeste's Trigger also makes a hitbox from the data's width and height, but this stub
        /// gives it no collider.
        /// </summary>
        public Trigger(EntityData data, Vector2 offset)
            : base(data.Position + offset)
        {
        }

        public virtual void OnEnter(Player player)
        {
        }
    }

    public class Player : Entity
    {
        public Player(Vector2 position)
            : base(position)
        {
        }
    }
}
