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
            PlayAnimation("Shields In Or Out", "ShieldsIn", null, 1f);
            
            ChildLocator component = modelTransform.GetComponent<ChildLocator>();
            if (component)
            {
                GameObject VagrantNova = Resources.Load<GameObject>("prefabs/effects/impacteffects/VagrantCannonExplosion");
                GameObject FusionEffect = Resources.Load<GameObject>("prefabs/effects/impacteffects/FusionCellExplosion");
                Transform transform = component.FindChild("LeftHand");
                Transform transform2 = component.FindChild("RightHand");
                if (transform)
                {
                    EffectData effectData = new EffectData();
                    effectData.origin = transform.position;
                    effectData.scale = 1f;
                    EffectManager.SpawnEffect(VagrantNova, effectData, false);
                }
                if (transform2)
                {
                    EffectData effectData = new EffectData();
                    effectData.origin = transform2.position;
                    effectData.scale = 1f;
                    EffectManager.SpawnEffect(FusionEffect, effectData, false);
                }
            }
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
