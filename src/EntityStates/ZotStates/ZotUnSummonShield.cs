/*
 * Entity state that plays a one-second shields-in animation and spawns an impact effect at each
 * hand found on the model, using the same two prefabs as the summon state. It asks the state
 * machine to return to its main state at the end of OnEnter, and FixedUpdate repeats that request
 * on the authority once the state is 4 seconds old.
 */
using UnityEngine;
using UnityEngine.Networking;
using RoR2;
using EntityStates;

namespace EntityStates.ZotStates
{
    public class ZotUnSummonShield : BaseState
    {
        private float duration;
        private float stopwatch;
        private Animator modelAnimator;
        private Transform modelTransform;
        
        public override void OnEnter()
        {
            base.OnEnter();

            duration = 5f;
            modelAnimator = GetModelAnimator();
            modelTransform = GetModelTransform();
            // Here the clip is stretched over 1 second, not over duration.
            PlayAnimation("Shields In Or Out", "ShieldsIn", null, 1f);
            
            ChildLocator childLocator = modelTransform.GetComponent<ChildLocator>();
            // Without a ChildLocator the effects are skipped, but the animation still plays and
            // the return to main is still requested.
            if (childLocator)
            {
                GameObject VagrantNova = Resources.Load<GameObject>("prefabs/effects/impacteffects/VagrantCannonExplosion");
                GameObject FusionEffect = Resources.Load<GameObject>("prefabs/effects/impacteffects/FusionCellExplosion");
                Transform leftHand = childLocator.FindChild("LeftHand");
                Transform rightHand = childLocator.FindChild("RightHand");
                if (leftHand)
                {
                    EffectData effectData = new EffectData();
                    effectData.origin = leftHand.position;
                    effectData.scale = 1f;
                    // The left hand gets the VagrantCannonExplosion prefab and the right hand the
                    // FusionCellExplosion one, matching the summon state.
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
            // Called on every instance, not only the authority, and before any FixedUpdate of this
            // state runs.
            outer.SetNextStateToMain();
        }

        public override InterruptPriority GetMinimumInterruptPriority()
        {
            return InterruptPriority.Any;
        }
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (isAuthority)
            {
                modelAnimator = GetModelAnimator();
                modelTransform = GetModelTransform();
                // fixedAge counts seconds since entry, so this fires from the first authority
                // update at or after 4 seconds.
                if (fixedAge >= 4)
                {
                    outer.SetNextStateToMain();
                }
            }
        }
        public override void OnExit()
        {
            base.OnExit();
        }
    }
}
