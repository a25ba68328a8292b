// Stand-in for the game and its loader: the engine's entities, scenes and tracker, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Monocle
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TrackedAttribute : Attribute
    {
    }

    public class Entity
    {
        public Vector2 Position;
        public Scene Scene;

        public Entity(Vector2 position) => Position = position;

        public virtual void Update()
        {
        }

        public T SceneAs<T>() where T : Scene => Scene as T;
    }

    public class Scene
    {
        public readonly List<Entity> Entities = new List<Entity>();
        public readonly Tracker Tracker;

        public Scene() => Tracker = new Tracker(this);

        /// <summary>
        /// Adds the entity and sets its Scene at once, where Monocle queues it until the scene's
        /// next list update.
        /// </summary>
        public void Add(Entity entity)
        {
            entity.Scene = this;
            Entities.Add(entity);
        }
    }

    public class Tracker
    {
        private readonly Scene scene;

        public Tracker(Scene scene) => this.scene = scene;

        public List<Entity> GetEntities<T>() where T : Entity
        {
            if (!typeof(T).IsDefined(typeof(TrackedAttribute), false))
            {
                throw new Exception($"Type '{typeof(T).Name}' is not marked [Tracked].");
            }
            return scene.Entities.Where(entity => entity is T).ToList();
        }
    }
}
