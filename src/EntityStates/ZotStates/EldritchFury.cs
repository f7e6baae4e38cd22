/*
 * Holds Zot's fury phase: once fixedAge, grown each tick by base.FixedUpdate, reaches five
 * seconds, only the authority hands the machine to ZotUnSummonShield.
 */
using UnityEngine;
using UnityEngine.Networking;
using RoR2;
using EntityStates;

namespace EntityStates.ZotStates
{
    public class EldritchFury : BaseState
    {
        private float duration;

        public override void OnEnter()
        {
            base.OnEnter();

            duration = 5f;
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (isAuthority && fixedAge >= duration)
            {
                outer.SetState(new ZotUnSummonShield());
            }
        }
    }
}
