/*
 * Entity state that plays a shields-out animation, spawns an impact effect at each hand the
 * model's ChildLocator finds, and marks the shields as summoned, all within OnEnter. On its first
 * FixedUpdate with authority it hands control to EldritchFury, so the 5-second animation length
 * does not keep the state open.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using RoR2;
using EntityStates;

namespace EntityStates.ZotStates
{
    public class ZotSummonShield : BaseState
    {
        private float duration;
        private float stopwatch;
        private Animator modelAnimator;
        private Transform modelTransform;

        /// <summary>
        /// Set true at the end of OnEnter, after the effects; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool ShieldsSummoned { get; private set; }

        public override void OnEnter()
        {
            base.OnEnter();

            duration = 5f;
            modelAnimator = GetModelAnimator();
            modelTransform = GetModelTransform();
            ChildLocator childLocator = modelTransform.GetComponent<ChildLocator>();

            //Play Animation on Summon
            PlayAnimation("Shields In Or Out", "ShieldsOut", null, duration);

            //Vfx
            if (childLocator)
            {
                GameObject VagrantNova = Resources.Load<GameObject>("prefabs/effects/impacteffects/VagrantCannonExplosion");
                GameObject FusionEffect = Resources.Load<GameObject>("prefabs/effects/impacteffects/FusionCellExplosion");
                Transform leftHand = childLocator.FindChild("LeftHand");
                Transform rightHand = childLocator.FindChild("RightHand");
                // Each hand is checked on its own, so a model with only one hand child still gets
                // that hand's effect.
                if (leftHand)
                {
                    EffectData effectData = new EffectData();
                    effectData.origin = leftHand.position;
                    effectData.scale = 1f;
                    EffectManager.SpawnEffect(VagrantNova, effectData, false);
                }
                if (rightHand)
                {
                    EffectData effectData = new EffectData();
                    effectData.origin = rightHand.position;
                    effectData.scale = 1f;
                    EffectManager.SpawnEffect(FusionEffect, effectData, false);
                }
            }
            ShieldsSummoned = true;
        }

        public override InterruptPriority GetMinimumInterruptPriority()
        {
            return InterruptPriority.Any;
        }
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            // There is no timer check, so the switch happens on the first authority FixedUpdate
            // after entry.
            if (isAuthority)
            {
                outer.SetState(new EldritchFury());
            }
        }
        public override void OnExit()
        {
            base.OnExit();
        }
    }
}
