#:project ../src/Zot.csproj
// Does the game's part: fires Zot's summon, then ticks the machine back to its main state.
using UnityEngine;
using RoR2;
using EntityStates;
using EntityStates.ZotStates;

// The hand positions below become the origins of the two explosion effects.
GameObject model = new GameObject();
model.AddComponent<Animator>();
ChildLocator childLocator = model.AddComponent<ChildLocator>();
childLocator.children["LeftHand"] = new Transform { position = new Vector3 { x = -1f, y = 1f } };
childLocator.children["RightHand"] = new Transform { position = new Vector3 { x = 1f, y = 1f } };
// Without authority the states never move on, so the loop below would never reach Idle.
EntityStateMachine machine = new EntityStateMachine { hasAuthority = true, modelTransform = model.AddComponent<Transform>() };
machine.SetState(new ZotSummonShield());
do
{
    machine.FixedUpdate();
}
while (!(machine.state is Idle));
