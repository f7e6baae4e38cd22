// Stand-in for Risk of Rain 2 and Unity, which can't be had here: only the members that Zot's
// states call. Resources.Load names what it loads by its path, as the art is not here.
// It writes a line for each state entered, animation played and effect spawned.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RoR2;
using EntityStates;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity's operator also gives false for a destroyed object; this stub checks for null
        /// only.
        /// </summary>
        public static implicit operator bool(Object obj) => obj != null;
    }

    public class GameObject : Object
    {
        public List<Component> components = new List<Component>();

        /// <summary>
        /// A new GameObject here starts with no components, so a Transform exists only once
        /// AddComponent adds one; in Unity every GameObject already has its own Transform.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Animator : Component { }

    public struct Vector3
    {
        public float x, y, z;

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Resources
    {
        /// <summary>
        /// Unity returns null when nothing is found at the path; this stub always gives a new
        /// object whose name is the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }
}

namespace UnityEngine.Networking { }

public class ChildLocator : Component
{
    public Dictionary<string, Transform> children = new Dictionary<string, Transform>();

    public Transform FindChild(string childName)
    {
        children.TryGetValue(childName, out Transform child);
        return child;
    }
}

namespace RoR2
{
    public class EffectData
    {
        public Vector3 origin;
        public float scale;
    }

    public static class EffectManager
    {
        public static void SpawnEffect(GameObject effectPrefab, EffectData effectData, bool transmit)
            => Console.WriteLine($"effect {effectPrefab.name} at {effectData.origin} scale {effectData.scale}");
    }

    public class EntityStateMachine
    {
        public EntityState state;
        private EntityState nextState;
        public bool hasAuthority;
        public Transform modelTransform;

        public void SetState(EntityState newState)
        {
            nextState = null;
            state?.OnExit();
            state = newState;
            newState.outer = this;
            Console.WriteLine($"entered {newState.GetType().Name}");
            newState.OnEnter();
        }

        public void SetNextStateToMain() => nextState = new Idle();

        public void FixedUpdate()
        {
            if (nextState != null)
            {
                SetState(nextState);
            }
            state.FixedUpdate();
        }
    }
}

namespace EntityStates
{
    public enum InterruptPriority { Any }

    public class EntityState
    {
        public EntityStateMachine outer;
        public float fixedAge;

        public bool isAuthority => outer.hasAuthority;

        public virtual void OnEnter() { }

        public virtual void OnExit() { }

        public virtual void FixedUpdate() => fixedAge += Time.fixedDeltaTime;

        public virtual InterruptPriority GetMinimumInterruptPriority() => InterruptPriority.Any;

        protected Transform GetModelTransform() => outer.modelTransform;

        protected Animator GetModelAnimator() => GetModelTransform().GetComponent<Animator>();

        protected void PlayAnimation(string layerName, string animationStateName, string playbackRateParam, float duration)
            => Console.WriteLine($"played {animationStateName} on {layerName} over {duration}s");
    }

    public class BaseState : EntityState { }

    public class Idle : EntityState { }
}
